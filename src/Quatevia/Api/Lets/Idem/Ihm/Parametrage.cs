/*
 * Edits the CodesCIP user setting through one check box: the constructor shows the saved value, OK
 * stores and persists the box's state before closing, and Annuler, the Cancel button, never writes
 * the setting.
 */
using System;
using System.Windows.Forms;
using Quatevia.Api.Lets.Idem.Properties;

namespace Quatevia.Api.Lets.Idem.Ihm
{
    /// <summary>
    /// Paramètres de plage : choix des codes CIP au lieu des codes UCD, enregistré sur OK.
    /// </summary>
    public class Parametrage : Form
    {
        #region Constructeur

        public Parametrage()
        {
            InitializeComponent();
            this.chkCodesCIP.Checked = Settings.Default.CodesCIP;
        }

        #endregion

        #region Contrôles du formulaire

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.CodesCIP = this.chkCodesCIP.Checked;
            // Save persists the value for later runs; setting the property alone changes it only
            // in memory for this process.
            Settings.Default.Save();
            Close();
        }

        #endregion

        #region Generateur d'Interface

        private void InitializeComponent()
        {
            this.chkCodesCIP = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkCodesCIP
            // 
            this.chkCodesCIP.AutoSize = true;
            this.chkCodesCIP.Location = new System.Drawing.Point(12, 15);
            this.chkCodesCIP.Name = "chkCodesCIP";
            this.chkCodesCIP.TabIndex = 0;
            this.chkCodesCIP.Text = "Codes CIP";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 50);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Location = new System.Drawing.Point(197, 50);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this.btnAnnuler.TabIndex = 2;
            this.btnAnnuler.Text = "Annuler";
            // 
            // Parametrage
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnAnnuler;
            this.ClientSize = new System.Drawing.Size(284, 85);
            this.Controls.Add(this.chkCodesCIP);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Parametrage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Paramètres de plage";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkCodesCIP;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;

        #endregion
    }
}
