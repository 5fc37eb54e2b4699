/*
 * Builds a fixed-size dialog showing the product title, descriptive text, two images and four
 * clickable links, with every caption and link target read from ResourceStrings2.StringTable by
 * number. InitializeComponent lays out the controls and wires their events. A caller then runs
 * Initialise, which sets the title and attaches the link targets through InitialiseLiens. On load
 * the dialog takes the owner's colour and icon, and each link click marks that link visited and
 * passes its stored target to Process.Start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatevia.Api.Lets.Idem.Fenetres
{
    public class Apropos : Form
    {
        private Button btnOk;
        private Label lblDescription;
        private Label lblTitre;
        private LinkLabel lnkLicence;
        private Label lblDetails;
        private Label lblContact;
        private LinkLabel lnkMail;
        private LinkLabel lnkSite;
        private System.ComponentModel.IContainer components;
        private GroupBox grpSite;
        private Label lblSite;
        private PictureBox picIcone;
        private Label lblWiki;
        private LinkLabel lnkWiki;
        private PictureBox picLogo;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Apropos()
        {
            InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose with a created container releases components; the base call
            // runs in every case so the form's own resources are still freed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on the form and group box, and both picture boxes begin init, before
        /// any property is set; they are resumed afterwards so layout runs once over the finished
        /// control tree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Apropos));
            this.btnOk = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitre = new System.Windows.Forms.Label();
            this.lnkLicence = new System.Windows.Forms.LinkLabel();
            this.lblDetails = new System.Windows.Forms.Label();
            this.lblContact = new System.Windows.Forms.Label();
            this.lnkMail = new System.Windows.Forms.LinkLabel();
            this.lnkSite = new System.Windows.Forms.LinkLabel();
            this.grpSite = new System.Windows.Forms.GroupBox();
            this.lblSite = new System.Windows.Forms.Label();
            this.picIcone = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblWiki = new System.Windows.Forms.Label();
            this.lnkWiki = new System.Windows.Forms.LinkLabel();
            this.grpSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(502, 404);
            this.btnOk.Name = ResourceStrings2.StringTable.GetString(3216);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = ResourceStrings2.StringTable.GetString(3230);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDescription.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(15, 107);
            this.lblDescription.Name = ResourceStrings2.StringTable.GetString(3254);
            this.lblDescription.Size = new System.Drawing.Size(253, 79);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = ResourceStrings2.StringTable.GetString(3268);
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTitre
            // 
            this.lblTitre.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3462), 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitre.ForeColor = System.Drawing.Color.Navy;
            this.lblTitre.Location = new System.Drawing.Point(224, 9);
            this.lblTitre.Name = ResourceStrings2.StringTable.GetString(3506);
            this.lblTitre.Size = new System.Drawing.Size(268, 95);
            this.lblTitre.TabIndex = 4;
            this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkLicence
            // 
            this.lnkLicence.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lnkLicence.BackColor = System.Drawing.Color.Transparent;
            this.lnkLicence.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkLicence.Location = new System.Drawing.Point(274, 313);
            this.lnkLicence.Name = ResourceStrings2.StringTable.GetString(3530);
            this.lnkLicence.Size = new System.Drawing.Size(280, 16);
            this.lnkLicence.TabIndex = 7;
            this.lnkLicence.TabStop = true;
            this.lnkLicence.Text = ResourceStrings2.StringTable.GetString(3546);
            this.lnkLicence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkLicence.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLicence_LinkClicked);
            // 
            // lblDetails
            // 
            this.lblDetails.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.Location = new System.Drawing.Point(274, 107);
            this.lblDetails.Name = ResourceStrings2.StringTable.GetString(3642);
            this.lblDetails.Size = new System.Drawing.Size(239, 79);
            this.lblDetails.TabIndex = 8;
            this.lblDetails.Text = ResourceStrings2.StringTable.GetString(3658);
            this.lblDetails.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblContact
            // 
            this.lblContact.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblContact.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContact.Location = new System.Drawing.Point(16, 202);
            this.lblContact.Name = ResourceStrings2.StringTable.GetString(3874);
            this.lblContact.Size = new System.Drawing.Size(252, 32);
            this.lblContact.TabIndex = 9;
            this.lblContact.Text = ResourceStrings2.StringTable.GetString(3890);
            this.lblContact.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkMail
            // 
            this.lnkMail.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lnkMail.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkMail.Location = new System.Drawing.Point(274, 202);
            this.lnkMail.Name = ResourceStrings2.StringTable.GetString(3958);
            this.lnkMail.Size = new System.Drawing.Size(251, 32);
            this.lnkMail.TabIndex = 10;
            this.lnkMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMail_LinkClicked);
            // 
            // lnkSite
            // 
            this.lnkSite.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lnkSite.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSite.Location = new System.Drawing.Point(8, 72);
            this.lnkSite.Name = ResourceStrings2.StringTable.GetString(3980);
            this.lnkSite.Size = new System.Drawing.Size(216, 23);
            this.lnkSite.TabIndex = 12;
            this.lnkSite.TabStop = true;
            this.lnkSite.Text = ResourceStrings2.StringTable.GetString(3996);
            this.lnkSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSite_LinkClicked);
            // 
            // grpSite
            // 
            this.grpSite.Controls.Add(this.lblSite);
            this.grpSite.Controls.Add(this.lnkSite);
            this.grpSite.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpSite.Location = new System.Drawing.Point(16, 304);
            this.grpSite.Name = ResourceStrings2.StringTable.GetString(4028);
            this.grpSite.Size = new System.Drawing.Size(243, 105);
            this.grpSite.TabIndex = 13;
            this.grpSite.TabStop = false;
            this.grpSite.Text = ResourceStrings2.StringTable.GetString(4042);
            // 
            // lblSite
            // 
            this.lblSite.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSite.Location = new System.Drawing.Point(8, 19);
            this.lblSite.Name = ResourceStrings2.StringTable.GetString(4056);
            this.lblSite.Size = new System.Drawing.Size(224, 56);
            this.lblSite.TabIndex = 13;
            this.lblSite.Text = ResourceStrings2.StringTable.GetString(4072);
            // 
            // picIcone
            // 
            this.picIcone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picIcone.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings2.StringTable.GetString(4250))));
            this.picIcone.Location = new System.Drawing.Point(146, 8);
            this.picIcone.Name = ResourceStrings2.StringTable.GetString(4288);
            this.picIcone.Size = new System.Drawing.Size(78, 74);
            this.picIcone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIcone.TabIndex = 6;
            this.picIcone.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings2.StringTable.GetString(4314))));
            this.picLogo.Location = new System.Drawing.Point(16, 8);
            this.picLogo.Name = ResourceStrings2.StringTable.GetString(4352);
            this.picLogo.Size = new System.Drawing.Size(118, 96);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 5;
            this.picLogo.TabStop = false;
            // 
            // lblWiki
            // 
            this.lblWiki.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblWiki.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWiki.Location = new System.Drawing.Point(16, 251);
            this.lblWiki.Name = ResourceStrings2.StringTable.GetString(4378);
            this.lblWiki.Size = new System.Drawing.Size(252, 32);
            this.lblWiki.TabIndex = 9;
            this.lblWiki.Text = ResourceStrings2.StringTable.GetString(4398);
            this.lblWiki.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lnkWiki
            // 
            this.lnkWiki.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lnkWiki.BackColor = System.Drawing.Color.Transparent;
            this.lnkWiki.Font = new System.Drawing.Font(ResourceStrings2.StringTable.GetString(3238), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkWiki.Location = new System.Drawing.Point(274, 251);
            this.lnkWiki.Name = ResourceStrings2.StringTable.GetString(4484);
            this.lnkWiki.Size = new System.Drawing.Size(303, 32);
            this.lnkWiki.TabIndex = 7;
            this.lnkWiki.TabStop = true;
            this.lnkWiki.Text = ResourceStrings2.StringTable.GetString(4502);
            this.lnkWiki.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lnkWiki.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkWiki_LinkClicked);
            // 
            // Apropos
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(593, 439);
            this.Controls.Add(this.grpSite);
            this.Controls.Add(this.lnkMail);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.lblDetails);
            this.Controls.Add(this.lnkWiki);
            this.Controls.Add(this.lnkLicence);
            this.Controls.Add(this.picIcone);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.lblTitre);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblWiki);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ResourceStrings2.StringTable.GetString(4604);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ResourceStrings2.StringTable.GetString(4622);
            this.Load += new System.EventHandler(this.Apropos_Load);
            this.grpSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picIcone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Apropos_Load(object sender, EventArgs e)
        {
            // Owner must be set, for example by showing the dialog with an owner form, or this
            // throws a NullReferenceException when the form loads.
            this.BackColor = Owner.BackColor;
            Icon = Owner.Icon;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitialiseLiens()
        {
            string mail = "";
            string page = "";
            string liens_license = "";
            string IdemWiki = "";
            try
            {
                mail = ResourceStrings2.StringTable.GetString(4642);
                page = ResourceStrings2.StringTable.GetString(4688);
                liens_license = ResourceStrings2.StringTable.GetString(4896);
                IdemWiki = ResourceStrings2.StringTable.GetString(4950);

                // Each link covers its whole caption, from 0 to Text.Length, so a click anywhere
                // on it yields the stored LinkData; LinkLabel rejects overlapping ranges, so this
                // should run once per form.
                lnkLicence.Links.Add(0, lnkLicence.Text.Length, liens_license);

                // The mail link gets no caption from the designer, so its text is the address
                // itself, and its target is that address with another table string in front.
                lnkMail.Text = mail;
                lnkMail.Links.Add(0, lnkMail.Text.Length, ResourceStrings2.StringTable.GetString(5072) + mail);

                lnkSite.Links.Add(0, lnkSite.Text.Length, page);

                lnkWiki.Links.Add(0, lnkWiki.Text.Length, IdemWiki);
            }
            catch (Exception ex)
            {
                // Wraps any failure with a table-string prefix and the original message so
                // Initialise can show it in a single warning.
                throw new Exception(ResourceStrings2.StringTable.GetString(5090) + Environment.NewLine + ex.Message, ex.InnerException);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkLicence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // IndexOf finds the clicked link in this label's collection to flag it visited;
            // LinkData holds the target set in InitialiseLiens, which Process.Start opens with the
            // default handler.
            lnkLicence.Links[lnkLicence.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkWiki_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkWiki.Links[lnkWiki.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkMail.Links[lnkMail.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void lnkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lnkSite.Links[lnkSite.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Initialise()
        {
            // The title is formatted from a table string with ProductName and ProductVersion as
            // arguments, before the try, so it is set even if link setup fails.
            lblTitre.Text = string.Format(ResourceStrings2.StringTable.GetString(5146), Application.ProductName, Application.ProductVersion);

            try
            {
                InitialiseLiens();
            }
            catch (Exception ex)
            {
                // After a link setup failure the user sees a warning, and the dialog is closed
                // rather than left with links that have no targets.
                MessageBox.Show(ex.Message, ResourceStrings2.StringTable.GetString(5172), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
        }
    }
}
