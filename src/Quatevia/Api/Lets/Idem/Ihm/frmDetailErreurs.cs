/*
 * Shows lines of text, one per list item, in a sizable window. The font is monospaced and the list
 * scrolls sideways, so long lines keep their columns. The caller sets FichierSource before the
 * form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Quatevia.Api.Lets.Idem.Ihm
{
    /// <summary>
    /// Fenêtre listant les lignes de FichierSource (détail des erreurs, synthèse ou MED lu).
    /// </summary>
    public class frmDetailErreurs : Form
    {
        #region Propriétés

        public string RepertoireTravail { get; set; }

        public string FicMed { get; set; }

        public IEnumerable<string> FichierSource { get; set; }

        #endregion

        #region Constructeur

        public frmDetailErreurs()
        {
            InitializeComponent();
        }

        #endregion

        #region Contrôles du formulaire

        private void frmDetailErreurs_Load(object sender, EventArgs e)
        {
            // A null FichierSource leaves the list empty; the sequence is read once, on Load, so
            // lines added to it later are not shown.
            if (FichierSource != null)
            {
                foreach (string sLigne in FichierSource)
                {
                    this.lstLignes.Items.Add(sLigne);
                }
            }
        }

        #endregion

        #region Generateur d'Interface

        private void InitializeComponent()
        {
            this.lstLignes = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lstLignes
            // 
            this.lstLignes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLignes.Font = new System.Drawing.Font("Courier New", 9F);
            this.lstLignes.HorizontalScrollbar = true;
            this.lstLignes.Name = "lstLignes";
            this.lstLignes.TabIndex = 0;
            // 
            // frmDetailErreurs
            // 
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.lstLignes);
            this.Name = "frmDetailErreurs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmDetailErreurs_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox lstLignes;

        #endregion
    }
}
