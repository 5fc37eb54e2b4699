/*
 * Shows a fixed-size About dialog with the product name and version, support contact texts and
 * four link labels that open web pages or a mail client. Callers construct it, call Initialise to
 * fill the version label and attach link targets, then show it with an owner form, because the
 * Load handler copies the owner's background colour and icon. Each link label's click handler
 * marks its link visited and hands the stored link data to the shell.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quatevia.Api.Lets.Idem
{
	public class Apropos : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lbRef;
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lbRef1;
		private System.Windows.Forms.Label lbRef2;
		private System.Windows.Forms.LinkLabel lkSite;
		private System.Windows.Forms.LinkLabel lkSupport;
		private System.Windows.Forms.LinkLabel lkDemo;
		private System.Windows.Forms.GroupBox gbRef;
		private System.Windows.Forms.Label lbDemo;
		/// <summary>
		/// Stays null unless the designer adds components; Dispose checks for this before disposing
		/// it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblAgora;
		private System.Windows.Forms.LinkLabel lkAgora;
		private System.Windows.Forms.PictureBox pictureBox2;

		public Apropos()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Apropos));
            this.btnOK = new System.Windows.Forms.Button();
            this.lbRef = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lkSite = new System.Windows.Forms.LinkLabel();
            this.lbRef1 = new System.Windows.Forms.Label();
            this.lbRef2 = new System.Windows.Forms.Label();
            this.lkSupport = new System.Windows.Forms.LinkLabel();
            this.lkDemo = new System.Windows.Forms.LinkLabel();
            this.gbRef = new System.Windows.Forms.GroupBox();
            this.lbDemo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblAgora = new System.Windows.Forms.Label();
            this.lkAgora = new System.Windows.Forms.LinkLabel();
            this.gbRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(465, 417);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbRef
            // 
            this.lbRef.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbRef.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRef.Location = new System.Drawing.Point(15, 107);
            this.lbRef.Name = "lbRef";
            this.lbRef.Size = new System.Drawing.Size(244, 79);
            this.lbRef.TabIndex = 3;
            this.lbRef.Text = "Pour tout problème concernant ce logiciel, veuillez contacter le support technique" +
    " de l\'QUATEVIA : ";
            this.lbRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.ForeColor = System.Drawing.Color.Navy;
            this.lblProduct.Location = new System.Drawing.Point(224, 9);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(268, 95);
            this.lblProduct.TabIndex = 4;
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lkSite
            // 
            this.lkSite.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lkSite.BackColor = System.Drawing.Color.Transparent;
            this.lkSite.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkSite.Location = new System.Drawing.Point(274, 313);
            this.lkSite.Name = "lkSite";
            this.lkSite.Size = new System.Drawing.Size(280, 16);
            this.lkSite.TabIndex = 7;
            this.lkSite.TabStop = true;
            this.lkSite.Text = "Dernières nouvelles du PMSI (site de l\' QUATEVIA )";
            this.lkSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lkSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSite_LinkClicked);
            // 
            // lbRef1
            // 
            this.lbRef1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRef1.Location = new System.Drawing.Point(274, 107);
            this.lbRef1.Name = "lbRef1";
            this.lbRef1.Size = new System.Drawing.Size(239, 79);
            this.lbRef1.TabIndex = 8;
            this.lbRef1.Text = "Par téléphone au 0820 00 0000 (0,019 € TTC/min) du Lundi au Vendredi, de 8h30 à 1" +
    "2h00, et de 14h00 à 18h00";
            this.lbRef1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbRef2
            // 
            this.lbRef2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbRef2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbRef2.Location = new System.Drawing.Point(16, 202);
            this.lbRef2.Name = "lbRef2";
            this.lbRef2.Size = new System.Drawing.Size(243, 32);
            this.lbRef2.TabIndex = 9;
            this.lbRef2.Text = "ou par courrier électronique à :";
            this.lbRef2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lkSupport
            // 
            this.lkSupport.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lkSupport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkSupport.Location = new System.Drawing.Point(274, 202);
            this.lkSupport.Name = "lkSupport";
            this.lkSupport.Size = new System.Drawing.Size(251, 32);
            this.lkSupport.TabIndex = 10;
            this.lkSupport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSupport_LinkClicked);
            // 
            // lkDemo
            // 
            this.lkDemo.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lkDemo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkDemo.Location = new System.Drawing.Point(8, 72);
            this.lkDemo.Name = "lkDemo";
            this.lkDemo.Size = new System.Drawing.Size(216, 23);
            this.lkDemo.TabIndex = 12;
            this.lkDemo.TabStop = true;
            this.lkDemo.Text = "Aller voir ...";
            this.lkDemo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkDemo_LinkClicked);
            // 
            // gbRef
            // 
            this.gbRef.Controls.Add(this.lbDemo);
            this.gbRef.Controls.Add(this.lkDemo);
            this.gbRef.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbRef.Location = new System.Drawing.Point(16, 304);
            this.gbRef.Name = "gbRef";
            this.gbRef.Size = new System.Drawing.Size(243, 112);
            this.gbRef.TabIndex = 13;
            this.gbRef.TabStop = false;
            this.gbRef.Text = "INFOS";
            // 
            // lbDemo
            // 
            this.lbDemo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDemo.Location = new System.Drawing.Point(8, 19);
            this.lbDemo.Name = "lbDemo";
            this.lbDemo.Size = new System.Drawing.Size(224, 56);
            this.lbDemo.TabIndex = 13;
            this.lbDemo.Text = "L\'espace de téléchargement présente toutes les mises à jour du logiciel disponibl" +
    "es ...";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(146, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(78, 74);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(118, 96);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // lblAgora
            // 
            this.lblAgora.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAgora.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAgora.Location = new System.Drawing.Point(16, 251);
            this.lblAgora.Name = "lblAgora";
            this.lblAgora.Size = new System.Drawing.Size(243, 32);
            this.lblAgora.TabIndex = 9;
            this.lblAgora.Text = "thème AGORA :";
            this.lblAgora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lkAgora
            // 
            this.lkAgora.ActiveLinkColor = System.Drawing.Color.IndianRed;
            this.lkAgora.BackColor = System.Drawing.Color.Transparent;
            this.lkAgora.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lkAgora.Location = new System.Drawing.Point(274, 251);
            this.lkAgora.Name = "lkAgora";
            this.lkAgora.Size = new System.Drawing.Size(167, 32);
            this.lkAgora.TabIndex = 7;
            this.lkAgora.TabStop = true;
            this.lkAgora.Text = "Agora > Logiciels > Idem";
            this.lkAgora.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lkAgora.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkAgora_LinkClicked);
            // 
            // Apropos
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(561, 450);
            this.Controls.Add(this.gbRef);
            this.Controls.Add(this.lkSupport);
            this.Controls.Add(this.lbRef2);
            this.Controls.Add(this.lbRef1);
            this.Controls.Add(this.lkAgora);
            this.Controls.Add(this.lkSite);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lbRef);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblAgora);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Apropos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "A propos";
            this.Load += new System.EventHandler(this.Apropos_Load);
            this.gbRef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Close ends a modal ShowDialog call or closes a modeless form.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Initialliser la fenetre apropos
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Apropos_Load(object sender, System.EventArgs e)
		{
			// Owner must be set, for example by showing the dialog with an owner form; with no
			// owner this dereferences null and throws.
			this.BackColor = Owner.BackColor;
            this.Icon = Owner.Icon;
		}

        /// <summary>
        /// Initialise les liens d'activation des controls
        /// </summary>
		private void InitializeMyLinkLabel()
		{
			// This is called only from Initialise, so until Initialise runs the link labels have
			// no targets and lkSupport shows no text.
			string mail="";
			string lien="";
			string siteatih="";
			string agora="";

			try
			{
				mail = "support@editeur.example";
				lien = "http://www.editeur.example/plateformes-de-transmission-et-logiciels/logiciels-espace-de-telechargement#I";
				siteatih= "http://www.editeur.example/";
				agora = "https://applis.editeur.example/agora/ago_theme.do?idTheme=501";
		
				// Each link spans the whole label text from index 0, so a click anywhere on the
				// text raises LinkClicked with this string as LinkData.
				lkSite.Links.Add(0, lkSite.Text.Length, siteatih);
				// lkSupport has no designer text, so its text is set first; the link length that
				// follows is taken from it.
				lkSupport.Text=mail;
				lkSupport.Links.Add(0, lkSupport.Text.Length, "mailto:" + mail);
				lkDemo.Links.Add(0, lkDemo.Text.Length, lien);
				lkAgora.Links.Add(0, lkAgora.Text.Length, agora);
			}
			catch(Exception ex)
			{
				// Prefixes the failure message so the warning shown by Initialise names the link
				// setup step.
				throw new Exception("Initialisation des liens :" + Environment.NewLine + ex.Message, ex.InnerException);
			}
		}



		/// <summary>
		/// Activer le lien web
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lkSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// le lien actif change de couleur une fois cliqué
			lkSite.Links[lkSite.Links.IndexOf(e.Link)].Visited = true;
			// Process.Start on a URL or mailto string lets the operating system open it with its
			// default handler.
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

        /// <summary>
        /// Activer le lien web
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lkAgora_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // le lien actif change de couleur une fois cliqué
            lkAgora.Links[lkAgora.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }
		
		/// <summary>
		/// Activer le lien mailto
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lkSupport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// le lien actif change de couleur une fois cliqué
			lkSupport.Links[lkSupport.Links.IndexOf(e.Link)].Visited = true;
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}
		
       
		/// <summary>
		/// activer le lien de téléchargement
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lkDemo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// le lien actif change de couleur une fois cliqué
			lkDemo.Links[lkDemo.Links.IndexOf(e.Link)].Visited = true;
			System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}
		
        /// <summary>
        /// initialise le controle ; en cas d'erreur un message est affiché et la fenêtre est fermée
        /// </summary>
        public void Initialise()
        {
            //on initialise le label avec la version
            lblProduct.Text = string.Format("{0}\n [v. {1}]", System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion);
            //on va activer les liens
            try
            {
                // A failure here is reported as a warning and the form is closed instead of the
                // exception reaching the caller; the version label is already set by this point.
                InitializeMyLinkLabel();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "A propos - Initialisation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
        }
	}
}
