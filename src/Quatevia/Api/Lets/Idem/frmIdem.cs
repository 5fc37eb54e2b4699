/*
 * Collects a FINESS number, a source MED file, an output folder and a column separator, stores
 * them in user settings as they change, and runs an IdemControlReport over the file when the
 * processing button is clicked. Traiter checks the inputs, runs ValidateRecords and then
 * WriteOutputFiles, and builds header lines plus summary lines. It shows those lines in
 * richTextBox1, saves them, and sets _bRapportOk and _bAfficherMsg, which the detail handlers read
 * later. The last report object is kept in _oIdem so menu actions can reuse it; when the typed
 * FINESS no longer matches it, the summary handler loads data from the output folder instead.
 * Editing any input clears richTextBox1, and settings are written to disk when the form closes.
 */
namespace Quatevia.Api.Lets.Idem
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Text;
	using System.Collections.Generic;
	using Quatevia.Api.Lets.Idem.Fenetres;
	using Quatevia.Api.Lets.Idem.Model;
	using System.Linq;
	using Quatevia.Api.Lets.Idem.Ihm;
	using System.Diagnostics;
	using System.Drawing;

	/// <summary>
	/// Event handlers are attached in InitializeComponent, and some serve more than one control:
	/// the detailed error view opens both from a button and from a menu item.
	/// </summary>
	public class frmIdem : Form
	{
		#region Variables

		/// <summary>
		/// Report from the most recent Traiter run that passed its input checks, or null before any
		/// such run. Handlers read it later, so it describes the last processed file even after the
		/// text fields have been edited.
		/// </summary>
		IdemControlReports.IdemControlReport _oIdem = null;
		/// <summary>
		/// True only after a run whose report has at least one record with Transmis set. This flag
		/// alone lets openTDBDetailErreursFormToolStripMenuItem_Click open the error detail.
		/// </summary>
		bool _bAfficherMsg = false;
		/// <summary>
		/// True when the last run found no record with Transmis set. Both flags are reset when a
		/// run starts, so a run that stops before its outcome is computed leaves both false.
		/// </summary>
		bool _bRapportOk;

		#endregion

		#region Constructeur

		/// <summary>
		/// Setting the text boxes and SelectedIndex here raises their change handlers, which write
		/// the same values back and clear richTextBox1. This happens before Load, so the report
		/// reloaded in frmIdem_Load is not wiped.
		/// </summary>
		public frmIdem()
		{
			InitializeComponent();
			
			this.Text = string.Format(ParamXXX.str7792, Application.ProductName, Application.ProductVersion);

			// A failing assignment, such as a saved separator index outside the combo's three
			// items, is swallowed, and the fields after it keep their designer values.
			try
			{
				this.txtFinessPMSI.Text = Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserFinessPMSI;
				this.cboSeparateur.SelectedIndex = Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserSeparator;
				this.txtRepSortie.Text = Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserRepSor;
				this.txtFicSource.Text = Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserFicATraiter;

				// The same CodesCIP test is repeated after the parameter dialog closes.
				if (Quatevia.Api.Lets.Idem.Properties.Settings.Default.CodesCIP)
				{
					this.lblCIP.Visible = true;
				}
				else
				{
					this.lblCIP.Visible = false;
				}
			}
			catch
			{

			}
		}

		#endregion

		#region Contrôles du formulaire

		private void frmIdem_Load(object sender, EventArgs e)
		{
			lblActivite.Text = String.Empty;
			// Runs at Load, so a report left by an earlier session is shown again if it still
			// matches the saved inputs.
			this.ChargerRapportExistant();
		}

		/// <summary>
		/// Recharge le rapport existant s'il porte sur le fichier MED sélectionné.
		/// </summary>
		private void ChargerRapportExistant()
		{
			// Shows nothing unless the FINESS is known, the output folder exists and the report
			// file exists.
			if (!EncodingHost.PmsiFinessRegistry.GetInstance().HasFiness(this.txtFinessPMSI.Text))
			{
				return;
			}

			if (!Directory.Exists(this.txtRepSortie.Text))
			{
				return;
			}

			string sIpe = EncodingHost.PmsiFinessRegistry.GetInstance().GetIpe(this.txtFinessPMSI.Text);
			// Report path is the output folder + ParamXXX.str2536 + the Ipe for this FINESS +
			// ParamXXX.str2672.
			string sFichierRapport = this.txtRepSortie.Text + ParamXXX.str2536 + sIpe + ParamXXX.str2672;
			if (!File.Exists(sFichierRapport))
			{
				return;
			}

			string sMarqueur = ParamXXX.str7816;
			int iPosition;
			string sFicMed;
			// Each line is appended as soon as it is read, so a later mismatch has to clear the
			// lines already shown.
			foreach (string sLigne in File.ReadAllLines(sFichierRapport, Encoding.Default))
			{
				this.richTextBox1.AppendText(string.Format(ParamXXX.str7882, sLigne));
				// The text after the marker is trimmed and compared with the current source path.
				// For example, a line ending in marker + "  C:\a\med.txt " gives "C:\a\med.txt".
				// Any difference clears the box and stops, so a report about another MED file is
				// never left on screen. A file with no marker line is shown in full.
				if ((iPosition = sLigne.IndexOf(sMarqueur)) >= 0)
				{
					sFicMed = sLigne.Substring(iPosition + sMarqueur.Length).Trim();
					if (sFicMed != this.txtFicSource.Text)
					{
						this.richTextBox1.Clear();
						return;
					}
				}
			}

			// Bolding is applied only once the whole file has been accepted.
			this.FormaterRichTextBox();
		}

		/// <summary>
		/// Lance l'intégration réelle ou de contrôle du FICMED.
		/// </summary>
		/// <param name="sender">Objet émetteur (bouton Traiter).</param>
		/// <param name="e">Paramètres de l'événement de click.</param>
		private void Traiter(object sender, EventArgs e)
		{
			// The FINESS, the source file and the output folder are checked before anything is
			// created. CheckDirectoryWritable runs before _oIdem is replaced, so a run rejected at
			// any of these steps keeps the previous report object.
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Disabled for the whole run. The finally block re-enables it, including after the
				// early returns.
				btnRepSortie.Enabled = false;

				this.richTextBox1.Clear();
				// Reset before the checks so a failed or early-returned run never leaves the
				// detail menu open on a previous run's errors, nor counts as a clean run.
				this._bAfficherMsg = false;
				this._bRapportOk = false;

				#region Message Assimilation

				if (!EncodingHost.PmsiFinessRegistry.GetInstance().HasFiness(this.txtFinessPMSI.Text))
				{
					MessageBox.Show(ParamXXX.str7894, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					return;
				}

				#endregion

				#region Message FIC MED

				if (!File.Exists(this.txtFicSource.Text))
				{
					MessageBox.Show(ParamXXX.str8002, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					return;
				}

				#endregion

				#region Message Répertoire Sortie FIC SOR

				if (!Directory.Exists(this.txtRepSortie.Text))
				{
					MessageBox.Show(ParamXXX.str8082, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					return;
				}

				#endregion

				// If this throws, the catch below reports the error and _oIdem is not replaced.
				FileResourceHelpers.ResourceFileHelper.CheckDirectoryWritable(this.txtRepSortie.Text);

				this._oIdem = new IdemControlReports.IdemControlReport();
				this._oIdem.FinessNumber = this.txtFinessPMSI.Text;
				// The separator comes from the item text, not the index: the text is split on the
				// characters of ParamXXX.str8162, the second piece is taken, and two markers are
				// removed. Renaming or reformatting the items in InitializeComponent changes what
				// is given to Separator. With no item selected, SelectedIndex is -1 and the
				// lookup throws, which the catch below reports.
				this._oIdem.Separator = this.cboSeparateur.Items[this.cboSeparateur.SelectedIndex].ToString().Split(ParamXXX.str8162.ToCharArray())[1].Replace(ParamXXX.str8168, "").Replace(ParamXXX.str284, "");
				this._oIdem.FilePath = this.txtFicSource.Text;
				// Validation runs first and output files are written second. ControlRecords,
				// LineNumber and BlankLines are read only after both calls.
				this._oIdem.ValidateRecords();
				this._oIdem.WriteOutputFiles(this.txtRepSortie.Text);

				IEnumerable<string> oMessagesFonc = this._oIdem.BuildSummaryLines();
				var oDate = DateTime.Now;
				// Report name used when some record is Transmis: output folder + separator +
				// FinessKey + suffix. On a clean run it is replaced by one of two fixed messages.
				var sNomRapport = this.txtRepSortie.Text + ParamXXX.str2536 + this._oIdem.FinessKey + ParamXXX.str8174;

				// An empty ControlRecords counts as clean, because Any returns false on an empty
				// sequence.
				this._bRapportOk = !this._oIdem.ControlRecords.Any(oInfo => oInfo.Transmis);
				if (this._bRapportOk)
				{
					// Equal counts choose the all-blank message: for example 12 lines with 12
					// blank, or 0 and 0 for an empty file. 12 lines with 3 blank takes the other
					// branch.
					if (this._oIdem.LineNumber == this._oIdem.BlankLines)
					{
						sNomRapport = ParamXXX.str8232;
					}
					else
					{
						sNomRapport = ParamXXX.str8426;
					}
				}

				List<string> oLignesRapport;
				// Five header lines (date and time, source file, FINESS, output folder, report
				// name) come first and the summary lines follow. oLignesRapport and oL are the
				// same list, so the text shown and the text saved are identical.
				List<string> oL = new List<string>();
				oL.Add(string.Format(ParamXXX.str8568, oDate.ToShortDateString(), oDate.ToLongTimeString()));
				oL.Add(string.Format(ParamXXX.str8642, this.txtFicSource.Text));
				oL.Add(string.Format(ParamXXX.str8730, this._oIdem.FinessNumber));
				oL.Add(string.Format(ParamXXX.str8762, this.txtRepSortie.Text));
				oL.Add(string.Format(ParamXXX.str8812, sNomRapport));
				oLignesRapport = oL;
				oLignesRapport.AddRange(oMessagesFonc);

				foreach (string sMessage in oLignesRapport)
				{
					this.richTextBox1.AppendText(string.Format(ParamXXX.str7882, sMessage));
				}

				// Formatting is done after all lines are appended, because FormaterRichTextBox
				// searches the whole box.
				this.FormaterRichTextBox();

				// Sauvegarder le rapport
				Quatevia.Api.Lets.Idem.Model.Rapport.SauvegarderRapport(this._oIdem.BuildOutputPath(this.txtRepSortie.Text), oLignesRapport);

				// The message uses the same two tests that chose sNomRapport above, so the dialog
				// and the report agree.
				if (this._bRapportOk)
				{
					if (this._oIdem.LineNumber == this._oIdem.BlankLines)
					{
						MessageBox.Show(ParamXXX.str8892 + Environment.NewLine + ParamXXX.str8934
						, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(ParamXXX.str8892 + Environment.NewLine
						+ ParamXXX.str9070 + Environment.NewLine + ParamXXX.str9174
						, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					// Only this branch enables the detailed error view.
					this._bAfficherMsg = true;

					MessageBox.Show(ParamXXX.str8892 + Environment.NewLine
					+ ParamXXX.str9264 + Environment.NewLine
					+ ParamXXX.str9420 + Environment.NewLine
					+ ParamXXX.str9494 + sNomRapport + ParamXXX.str9494 + Environment.NewLine + ParamXXX.str9500 + Environment.NewLine + ParamXXX.str9628
					, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception exc)
			{
				// This also catches the separator lookup and any failure inside the report object.
				// The flags keep whatever values they had reached.
				MessageBox.Show(ParamXXX.str9714 + Environment.NewLine + Moteur.CreerMessageCumule(exc)
				, ParamXXX.str9756, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				this.btnRepSortie.Enabled = true;
			}
		}

		/// <summary>
		/// Three outcomes. After a run with errors it opens frmDetailErreurs on the error lines of
		/// _oIdem. After a clean run it shows one message. With no completed run it shows another
		/// message.
		/// </summary>
		private void openTDBDetailErreursFormToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (!this._bAfficherMsg)
			{
				if (this._bRapportOk)
				{
					MessageBox.Show(ParamXXX.str9804, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				MessageBox.Show(ParamXXX.str10058, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			frmDetailErreurs fde = new frmDetailErreurs();
			fde.Text = "Details erreurs";
			fde.RepertoireTravail = "";
			fde.FicMed = this._oIdem.FilePath;
			// Taken from the kept report, so it reflects the last run even if the source field has
			// changed since.
			fde.FichierSource = this._oIdem.EnumerateErrorLines();
			fde.ShowDialog();
			// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
			// disposed explicitly.
			fde.Dispose();
		}

		/// <summary>
		/// Needs text in richTextBox1 (from a run or from a reloaded report) and a known FINESS
		/// before it shows summary lines.
		/// </summary>
		private void openTDBDetailErreursFormToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			frmDetailErreurs fde = new frmDetailErreurs();
			fde.Text = "Créer un MED en Sortie simple CP";
			fde.RepertoireTravail = "";

			if (String.IsNullOrEmpty(this.richTextBox1.Text))
			{
				MessageBox.Show(ParamXXX.str10242, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (!EncodingHost.PmsiFinessRegistry.GetInstance().HasFiness(this.txtFinessPMSI.Text))
			{
				MessageBox.Show(ParamXXX.str7894, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// Only the FINESS is compared. The kept report is reused even if the source file or
			// folder has changed since that run.
			if (this._oIdem != null && this._oIdem.FinessNumber == this.txtFinessPMSI.Text)
			{
				fde.FichierSource = this._oIdem.EnumerateSummaryLines();
			}
			else
			{
				if (!Directory.Exists(this.txtRepSortie.Text))
				{
					MessageBox.Show(ParamXXX.str8082, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				// A null result means no summary could be loaded from the output folder, and the
				// user is told instead of being shown an empty view.
				IEnumerable<string> oFichierSource = IdemControlReports.IdemControlReport.LoadErrorCodeSummary(this.txtRepSortie.Text, this.txtFinessPMSI.Text);
				if (oFichierSource == null)
				{
					MessageBox.Show(
					ParamXXX.str10326
					, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				fde.FichierSource = oFichierSource;
			}
			
			fde.ShowDialog();
			fde.Dispose();
		}

		/// <summary>
		/// Opens the saved report with the shell's default program for its file type, through
		/// Process.Start.
		/// </summary>
		private void OuvrirRapport2ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(this.richTextBox1.Text))
			{
				MessageBox.Show(ParamXXX.str10242, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (!EncodingHost.PmsiFinessRegistry.GetInstance().HasFiness(this.txtFinessPMSI.Text))
			{
				MessageBox.Show(ParamXXX.str7894, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (!Directory.Exists(this.txtRepSortie.Text))
			{
				MessageBox.Show(ParamXXX.str8082, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			string sIpe = EncodingHost.PmsiFinessRegistry.GetInstance().GetIpe(this.txtFinessPMSI.Text);
			// This path uses suffix ParamXXX.str10400, a different constant from the
			// ParamXXX.str2672 that ChargerRapportExistant reads.
			string sFichierRapport = this.txtRepSortie.Text + ParamXXX.str2536 + sIpe + ParamXXX.str10400;

			if (!File.Exists(sFichierRapport))
			{
				MessageBox.Show(ParamXXX.str10454, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			try
			{
				System.Diagnostics.Process.Start(sFichierRapport);
			}
			catch (Exception exc)
			{
				MessageBox.Show(ParamXXX.str10530 + Environment.NewLine + exc.Message, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Reads the MED file into a new local IdemControlReport, not _oIdem, and shows its
		/// formatted records. Nothing is validated or written, and the state of the last run is
		/// left as it was.
		/// </summary>
		private void OuvrirFicMED_Click(object sender, EventArgs e)
		{
			try
			{
				lblActivite.Text = ParamXXX.str10690;
				// Lets the label repaint before the blocking read starts.
				Application.DoEvents();

				if (!File.Exists(this.txtFicSource.Text))
				{
					MessageBox.Show(ParamXXX.str8002, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				if (!EncodingHost.PmsiFinessRegistry.GetInstance().HasFiness(this.txtFinessPMSI.Text))
				{
					MessageBox.Show(ParamXXX.str7894, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				frmDetailErreurs fde = new frmDetailErreurs();
				fde.Text = ParamXXX.str10736;
				fde.RepertoireTravail = "";

				IdemControlReports.IdemControlReport oIdem = new IdemControlReports.IdemControlReport();
				oIdem.FinessNumber = this.txtFinessPMSI.Text;
				// Parsed from the item text the same way as in Traiter.
				oIdem.Separator = this.cboSeparateur.Items[this.cboSeparateur.SelectedIndex].ToString().Split(ParamXXX.str8162.ToCharArray())[1].Replace(ParamXXX.str8168, "").Replace(ParamXXX.str284, "");
				oIdem.FilePath = this.txtFicSource.Text;
				// Only ReadInputFile is called here, not ValidateRecords.
				oIdem.ReadInputFile();

				IEnumerable<string> oLignes = oIdem.EnumerateFormattedRecords();
				fde.FichierSource = oLignes;
				lblActivite.Text = String.Empty;
				fde.ShowDialog();
				fde.Dispose();
				Application.DoEvents();
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, ParamXXX.str10896, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Runs on the early returns as well, so the label set above is always cleared.
				Cursor.Current = Cursors.Default;
				lblActivite.Text = String.Empty;
			}
		}

		/// <summary>
		/// CodesCIP is read again after the modal dialog closes, so lblCIP reflects any change made
		/// in it.
		/// </summary>
		private void ParamètresDePlageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Parametrage fp = new Parametrage();
				fp.ShowDialog();
				
				if (Quatevia.Api.Lets.Idem.Properties.Settings.Default.CodesCIP)
				{
					lblCIP.Visible = true;
				}
				else
				{
					lblCIP.Visible = false;
				}
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message, ParamXXX.str10958, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		private void AProposDeIDEMToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Initialise is called before ShowDialog. a_propos_de_idemToolStripMenuItem_Click
				// does the same.
				Apropos oApropos = new Apropos();
				oApropos.Initialise();
				oApropos.ShowDialog(this);
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message, ParamXXX.str11008, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		private void AProposDeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The documentation path is StartupPath + ParamXXX.str11052.
				// mnuAProposToolStripMenuItem_Click opens the same path.
				Process.Start(Application.StartupPath + ParamXXX.str11052);
			}
			catch (Exception exc)
			{
				MessageBox.Show(ParamXXX.str10530 + Environment.NewLine + exc.Message, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void btnOuvrirRepSortie_Click(object sender, EventArgs e)
		{
			string sCaption = ParamXXX.str11082;
			// With an empty folder field a message is shown instead. Process.Start on a folder
			// path opens it in the shell.
			if (txtRepSortie.Text != string.Empty)
			{
				try
				{
					System.Diagnostics.Process.Start(txtRepSortie.Text);
				}
				catch (Exception exc)
				{
					string sErrorMsg = ParamXXX.str11154 + exc.Message;
					System.Windows.Forms.MessageBox.Show(sErrorMsg, sCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				string sErrorMsg = ParamXXX.str11336;
				System.Windows.Forms.MessageBox.Show(sErrorMsg, sCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		private void btnOuvrirFicSource_Click(object sender, EventArgs e)
		{
			string sCaption = ParamXXX.str11426;

			string sRepMed = string.Empty;

			string sFicSource = txtFicSource.Text;
			if (sFicSource != string.Empty)
			{
				try
				{
					// Cuts the path at the last ParamXXX.str2536. If the separator is absent,
					// LastIndexOf returns -1 and Substring(0, -1) throws, and the catch reports
					// it.
					sRepMed = sFicSource.Substring(0, sFicSource.LastIndexOf(ParamXXX.str2536));
					System.Diagnostics.Process.Start(sRepMed);
				}
				catch (Exception exc)
				{
					string sErrorMsg = ParamXXX.str11506 + exc.Message;
					System.Windows.Forms.MessageBox.Show(sErrorMsg, sCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				string sErrorMsg = ParamXXX.str6434;
				System.Windows.Forms.MessageBox.Show(sErrorMsg, sCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			}
		}

		private void OuvrirMedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string sCaption = ParamXXX.str11716;

			string sFicSource = txtFicSource.Text;
			if (sFicSource != string.Empty)
			{
				try
				{
					// Quotes around the path keep a path with spaces as a single argument.
					System.Diagnostics.Process.Start("notepad.exe", "\"" + sFicSource + "\"");
				}
				catch (Exception exc)
				{
					string sErrorMsg = ParamXXX.str11818 + exc.Message;
					MessageBox.Show(sErrorMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				string sErrorMsg = ParamXXX.str6434;
				MessageBox.Show(sErrorMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion

		#region Fonctions

		private void txtFinessPMSI_TextChanged(object sender, EventArgs e)
		{
			// The lookup runs only at exactly 9 characters, the MaxLength of the box. The FINESS
			// setting is saved only when the lookup returns non-empty text, so an unknown number
			// is not stored. Any other length clears the label.
			if (txtFinessPMSI.Text.Length == 9)
			{
				txtNomETFPMSI.Text = EncodingHost.PmsiFinessRegistry.GetInstance().BuildFinessReport(txtFinessPMSI.Text);
				try
				{
					if (!String.IsNullOrEmpty(txtNomETFPMSI.Text))
					{
						Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserFinessPMSI = this.txtFinessPMSI.Text;
					}
				}
				catch
				{
				}
			}
			else
			{
				txtNomETFPMSI.Clear();
			}

			// Cleared whatever the length, so a report for a previous FINESS is not left on
			// screen.
			richTextBox1.Clear();
		}

		/// <summary>
		/// Recherche les mots clés et les mets en gras.
		/// </summary>
		public void FormaterRichTextBox()
		{
			// Find matches literal text, so "[ -]" is searched for as those four characters. Each
			// term is searched once, case-sensitively, and only its first match is selected and
			// bolded.
			string[] sRechercher =
			{ParamXXX.str12008, "[ -]", ParamXXX.str12080, ParamXXX.str12160, ParamXXX.str12248, ParamXXX.str12344, ParamXXX.str12402, ParamXXX.str12486};

			var oFont = new Font("Microsoft Sans Serif", 10);
			// The bold font is built from the regular one, which can then be disposed because the
			// bold font is a separate object.
			var oFontGras = new Font(oFont, FontStyle.Bold);
			oFont.Dispose();
			for (int i = 0; i < sRechercher.Length; i++)
			{
				richTextBox1.Find(sRechercher[i], RichTextBoxFinds.MatchCase);
				richTextBox1.SelectionFont = oFontGras;
			}
		}

		/// <summary>
		/// Attached to btnOuvrirRepSortie's Click. Setting txtRepSortie.Text raises its
		/// TextChanged, which saves the setting and clears the report.
		/// </summary>
		private void btnRepSortie_Click(object sender, EventArgs e)
		{
			DialogResult drFolderBrowser = FolderBrowserDialog1.ShowDialog(this);
			if (drFolderBrowser == DialogResult.OK)
			{
				txtRepSortie.Text = FolderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// Attached to btnRepSortie's Click. The filter is set before each show, and the chosen
		/// path is stored through txtFicSource_TextChanged.
		/// </summary>
		private void btnFicSource_Click(object sender, EventArgs e)
		{
			this.OpenFileDialog1.Filter = ParamXXX.str12578;

			DialogResult drFileBrowser = OpenFileDialog1.ShowDialog(this);
			if (drFileBrowser == DialogResult.OK)
			{
				txtFicSource.Text = OpenFileDialog1.FileName;
			}
		}

		private void txtNomETFPMSI_MouseHover(object sender, EventArgs e)
		{
			// Reset on each hover, so the tooltip follows the current establishment label.
			this.ToolTip1.SetToolTip(this.txtNomETFPMSI, this.txtNomETFPMSI.Text);
		}

		private void txtRepSortie_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Settings failures are ignored. The report box is cleared anyway, because its
				// contents no longer match the inputs.
				Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserRepSor = this.txtRepSortie.Text;
			}
			catch { }
			this.richTextBox1.Clear();
		}

		private void txtFicSource_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Like the output folder, a new source path makes the displayed report stale, so
				// the box is cleared.
				Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserFicATraiter = this.txtFicSource.Text;
			}
			catch { }
			this.richTextBox1.Clear();
		}

		private void mnuAProposToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start(Application.StartupPath + ParamXXX.str11052);
			}
			catch (Exception exc)
			{
				MessageBox.Show(ParamXXX.str10530 + Environment.NewLine + exc.Message, ParamXXX.str7976, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void cboSeparateur_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The index is stored, not the text. The constructor restores it through
				// SelectedIndex, so the order of the combo items must stay stable.
				Quatevia.Api.Lets.Idem.Properties.Settings.Default.UserSeparator = this.cboSeparateur.SelectedIndex;
			}
			catch { }
			this.richTextBox1.Clear();
		}

		private void a_propos_de_idemToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Apropos oApropos = new Apropos();
				oApropos.Initialise();
				oApropos.ShowDialog(this);
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message, ParamXXX.str11008, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}		
		}

		private void quitterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which saves the settings.
			Close();
		}

		private void frmIdem_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Settings changed by the handlers above are written to disk here.
			Quatevia.Api.Lets.Idem.Properties.Settings.Default.Save();
		}

		#endregion

		#region Generateur d'Interface
		protected override void Dispose(bool disposing)
		{
			// Only the managed components are released, and only when disposing is true. The base
			// class handles the rest.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Creates the controls and attaches every event handler. The three cboSeparateur item
		/// strings are parsed in Traiter and OuvrirFicMED_Click, and their positions must match the
		/// saved UserSeparator index.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIdem));
			this.grpAssimilation = new System.Windows.Forms.GroupBox();
			this.lblCIP = new System.Windows.Forms.Label();
			this.txtNomETFPMSI = new System.Windows.Forms.TextBox();
			this.txtFinessPMSI = new System.Windows.Forms.TextBox();
			this.lblFinessPMSI = new System.Windows.Forms.Label();
			this.grpTraitement = new System.Windows.Forms.GroupBox();
			this.OuvrirSupFichiersDansFenetresDistinctes = new System.Windows.Forms.Button();
			this.DémarrerLeTransfertDansLInteropération = new System.Windows.Forms.Button();
			this.OpenRapportBtn = new System.Windows.Forms.Button();
			this.lblSeparateur = new System.Windows.Forms.Label();
			this.cboSeparateur = new System.Windows.Forms.ComboBox();
			this.lblTITechniqueEntrée = new System.Windows.Forms.Label();
			this.lblTISupervision = new System.Windows.Forms.Label();
			this.btnOuvrirRepSortie = new System.Windows.Forms.Button();
			this.txtRepSortie = new System.Windows.Forms.TextBox();
			this.btnRepSortie = new System.Windows.Forms.Button();
			this.txtFicSource = new System.Windows.Forms.TextBox();
			this.grpDetailErreurs = new System.Windows.Forms.GroupBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.btnFermer = new System.Windows.Forms.Button();
			this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
			this.rapportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OuvrirFicSortie = new System.Windows.Forms.ToolStripMenuItem();
			this.OuvrirFicMED = new System.Windows.Forms.ToolStripMenuItem();
			this.OuvrirFicSortieBonFic = new System.Windows.Forms.ToolStripMenuItem();
			this.OuvrirRapport2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ParamètresDePlageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aProposDeIDEMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AProposDeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.a_propos_de_idemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lblActivite = new System.Windows.Forms.Label();
			this.btnOuvrirMed = new System.Windows.Forms.Button();
			this.grpAssimilation.SuspendLayout();
			this.grpTraitement.SuspendLayout();
			this.grpDetailErreurs.SuspendLayout();
			this.MenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpAssimilation
			// 
			this.grpAssimilation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpAssimilation.Controls.Add(this.lblCIP);
			this.grpAssimilation.Controls.Add(this.txtNomETFPMSI);
			this.grpAssimilation.Controls.Add(this.txtFinessPMSI);
			this.grpAssimilation.Controls.Add(this.lblFinessPMSI);
			this.grpAssimilation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpAssimilation.Location = new System.Drawing.Point(12, 27);
			this.grpAssimilation.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.grpAssimilation.Name = "grpAssimilation";
			this.grpAssimilation.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.grpAssimilation.Size = new System.Drawing.Size(796, 92);
			this.grpAssimilation.TabIndex = 0;
			this.grpAssimilation.TabStop = false;
			this.grpAssimilation.Text = "Établissement";
			// 
			// lblCIP
			// 
			this.lblCIP.AutoSize = true;
			this.lblCIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCIP.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lblCIP.Location = new System.Drawing.Point(2, 64);
			this.lblCIP.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblCIP.Name = "lblCIP";
			this.lblCIP.Size = new System.Drawing.Size(164, 16);
			this.lblCIP.TabIndex = 3;
			this.lblCIP.Text = "L\'INT PHA est activé";
			// 
			// txtNomETFPMSI
			// 
			this.txtNomETFPMSI.AcceptsReturn = true;
			this.txtNomETFPMSI.AcceptsTab = true;
			this.txtNomETFPMSI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNomETFPMSI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNomETFPMSI.Location = new System.Drawing.Point(181, 33);
			this.txtNomETFPMSI.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtNomETFPMSI.MaxLength = 9;
			this.txtNomETFPMSI.Multiline = true;
			this.txtNomETFPMSI.Name = "txtNomETFPMSI";
			this.txtNomETFPMSI.ReadOnly = true;
			this.txtNomETFPMSI.Size = new System.Drawing.Size(609, 25);
			this.txtNomETFPMSI.TabIndex = 2;
			this.txtNomETFPMSI.TabStop = false;
			this.txtNomETFPMSI.MouseHover += new System.EventHandler(this.txtNomETFPMSI_MouseHover);
			// 
			// txtFinessPMSI
			// 
			this.txtFinessPMSI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFinessPMSI.Location = new System.Drawing.Point(102, 33);
			this.txtFinessPMSI.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtFinessPMSI.MaxLength = 9;
			this.txtFinessPMSI.Name = "txtFinessPMSI";
			this.txtFinessPMSI.Size = new System.Drawing.Size(73, 22);
			this.txtFinessPMSI.TabIndex = 1;
			this.txtFinessPMSI.TextChanged += new System.EventHandler(this.txtFinessPMSI_TextChanged);
			// 
			// lblFinessPMSI
			// 
			this.lblFinessPMSI.AutoSize = true;
			this.lblFinessPMSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFinessPMSI.Location = new System.Drawing.Point(2, 35);
			this.lblFinessPMSI.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblFinessPMSI.Name = "lblFinessPMSI";
			this.lblFinessPMSI.Size = new System.Drawing.Size(96, 16);
			this.lblFinessPMSI.TabIndex = 0;
			this.lblFinessPMSI.Text = "N° FINESS ET";
			// 
			// grpTraitement
			// 
			this.grpTraitement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpTraitement.Controls.Add(this.btnOuvrirMed);
			this.grpTraitement.Controls.Add(this.OuvrirSupFichiersDansFenetresDistinctes);
			this.grpTraitement.Controls.Add(this.DémarrerLeTransfertDansLInteropération);
			this.grpTraitement.Controls.Add(this.OpenRapportBtn);
			this.grpTraitement.Controls.Add(this.lblSeparateur);
			this.grpTraitement.Controls.Add(this.cboSeparateur);
			this.grpTraitement.Controls.Add(this.lblTITechniqueEntrée);
			this.grpTraitement.Controls.Add(this.lblTISupervision);
			this.grpTraitement.Controls.Add(this.btnOuvrirRepSortie);
			this.grpTraitement.Controls.Add(this.txtRepSortie);
			this.grpTraitement.Controls.Add(this.btnRepSortie);
			this.grpTraitement.Controls.Add(this.txtFicSource);
			this.grpTraitement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpTraitement.Location = new System.Drawing.Point(12, 119);
			this.grpTraitement.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.grpTraitement.Name = "grpTraitement";
			this.grpTraitement.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.grpTraitement.Size = new System.Drawing.Size(796, 254);
			this.grpTraitement.TabIndex = 13;
			this.grpTraitement.TabStop = false;
			this.grpTraitement.Text = "Traitement";
			// 
			// OuvrirSupFichiersDansFenetresDistinctes
			// 
			this.OuvrirSupFichiersDansFenetresDistinctes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OuvrirSupFichiersDansFenetresDistinctes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OuvrirSupFichiersDansFenetresDistinctes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OuvrirSupFichiersDansFenetresDistinctes.Image = global::Quatevia.Api.Lets.Idem.Properties.Resources.LoadBitmapThree();
			this.OuvrirSupFichiersDansFenetresDistinctes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.OuvrirSupFichiersDansFenetresDistinctes.Location = new System.Drawing.Point(311, 69);
			this.OuvrirSupFichiersDansFenetresDistinctes.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.OuvrirSupFichiersDansFenetresDistinctes.Name = "OuvrirSupFichiersDansFenetresDistinctes";
			this.OuvrirSupFichiersDansFenetresDistinctes.Size = new System.Drawing.Size(218, 30);
			this.OuvrirSupFichiersDansFenetresDistinctes.TabIndex = 6;
			this.OuvrirSupFichiersDansFenetresDistinctes.TabStop = false;
			this.OuvrirSupFichiersDansFenetresDistinctes.Text = "  MED erroné ou non supporté détaillé";
			this.OuvrirSupFichiersDansFenetresDistinctes.UseVisualStyleBackColor = true;
			this.OuvrirSupFichiersDansFenetresDistinctes.Click += new System.EventHandler(this.openTDBDetailErreursFormToolStripMenuItem_Click);
			// 
			// DémarrerLeTransfertDansLInteropération
			// 
			this.DémarrerLeTransfertDansLInteropération.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.DémarrerLeTransfertDansLInteropération.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DémarrerLeTransfertDansLInteropération.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DémarrerLeTransfertDansLInteropération.Image = global::Quatevia.Api.Lets.Idem.Properties.Resources.LoadBitmapThree();
			this.DémarrerLeTransfertDansLInteropération.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.DémarrerLeTransfertDansLInteropération.Location = new System.Drawing.Point(533, 69);
			this.DémarrerLeTransfertDansLInteropération.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.DémarrerLeTransfertDansLInteropération.Name = "DémarrerLeTransfertDansLInteropération";
			this.DémarrerLeTransfertDansLInteropération.Size = new System.Drawing.Size(218, 30);
			this.DémarrerLeTransfertDansLInteropération.TabIndex = 7;
			this.DémarrerLeTransfertDansLInteropération.TabStop = false;
			this.DémarrerLeTransfertDansLInteropération.Text = " Créer un MED à partir du MED d\'entrée";
			this.DémarrerLeTransfertDansLInteropération.UseVisualStyleBackColor = true;
			this.DémarrerLeTransfertDansLInteropération.Click += new System.EventHandler(this.btnOuvrirFicSource_Click);
			// 
			// OpenRapportBtn
			// 
			this.OpenRapportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OpenRapportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.OpenRapportBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OpenRapportBtn.Image = global::Quatevia.Api.Lets.Idem.Properties.Resources.LoadBitmapThree();
			this.OpenRapportBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.OpenRapportBtn.Location = new System.Drawing.Point(533, 159);
			this.OpenRapportBtn.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.OpenRapportBtn.Name = "OpenRapportBtn";
			this.OpenRapportBtn.Size = new System.Drawing.Size(218, 30);
			this.OpenRapportBtn.TabIndex = 10;
			this.OpenRapportBtn.TabStop = false;
			this.OpenRapportBtn.Text = "  Ouvrir le rapp. au format MED";
			this.OpenRapportBtn.UseVisualStyleBackColor = true;
			this.OpenRapportBtn.Click += new System.EventHandler(this.OuvrirRapport2ToolStripMenuItem_Click);
			// 
			// lblSeparateur
			// 
			this.lblSeparateur.AutoSize = true;
			this.lblSeparateur.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblSeparateur.Location = new System.Drawing.Point(3, 78);
			this.lblSeparateur.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblSeparateur.Name = "lblSeparateur";
			this.lblSeparateur.Size = new System.Drawing.Size(132, 16);
			this.lblSeparateur.TabIndex = 27;
			this.lblSeparateur.Text = "Séparateur de colonne";
			// 
			// cboSeparateur
			// 
			this.cboSeparateur.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSeparateur.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cboSeparateur.FormattingEnabled = true;
			this.cboSeparateur.Items.AddRange(new object[] {
            "0 - ;",
            "1 - [SPACE] (par defaut)",
            "2 - ;;"});
			this.cboSeparateur.Location = new System.Drawing.Point(143, 75);
			this.cboSeparateur.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.cboSeparateur.Name = "cboSeparateur";
			this.cboSeparateur.Size = new System.Drawing.Size(120, 24);
			this.cboSeparateur.TabIndex = 5;
			this.cboSeparateur.TabStop = false;
			this.cboSeparateur.SelectedIndexChanged += new System.EventHandler(this.cboSeparateur_SelectedIndexChanged);
			// 
			// lblTITechniqueEntrée
			// 
			this.lblTITechniqueEntrée.AutoSize = true;
			this.lblTITechniqueEntrée.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTITechniqueEntrée.Location = new System.Drawing.Point(4, 21);
			this.lblTITechniqueEntrée.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblTITechniqueEntrée.Name = "lblTITechniqueEntrée";
			this.lblTITechniqueEntrée.Size = new System.Drawing.Size(106, 16);
			this.lblTITechniqueEntrée.TabIndex = 25;
			this.lblTITechniqueEntrée.Text = "MED en entrée :";
			// 
			// lblTISupervision
			// 
			this.lblTISupervision.AutoSize = true;
			this.lblTISupervision.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.lblTISupervision.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTISupervision.Location = new System.Drawing.Point(4, 112);
			this.lblTISupervision.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblTISupervision.Name = "lblTISupervision";
			this.lblTISupervision.Size = new System.Drawing.Size(318, 16);
			this.lblTISupervision.TabIndex = 24;
			this.lblTISupervision.Text = "Dossier de transfert vers l\'INTERoperation :";
			this.lblTISupervision.UseWaitCursor = true;
			// 
			// btnOuvrirRepSortie
			// 
			this.btnOuvrirRepSortie.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnOuvrirRepSortie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOuvrirRepSortie.Image = ((System.Drawing.Image)(resources.GetObject("btnOuvrirRepSortie.Image")));
			this.btnOuvrirRepSortie.Location = new System.Drawing.Point(760, 131);
			this.btnOuvrirRepSortie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.btnOuvrirRepSortie.Name = "btnOuvrirRepSortie";
			this.btnOuvrirRepSortie.Size = new System.Drawing.Size(29, 29);
			this.btnOuvrirRepSortie.TabIndex = 9;
			this.btnOuvrirRepSortie.TabStop = false;
			this.btnOuvrirRepSortie.UseVisualStyleBackColor = true;
			this.btnOuvrirRepSortie.Click += new System.EventHandler(this.btnRepSortie_Click);
			// 
			// txtRepSortie
			// 
			this.txtRepSortie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtRepSortie.BackColor = System.Drawing.SystemColors.Control;
			this.txtRepSortie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRepSortie.Location = new System.Drawing.Point(6, 131);
			this.txtRepSortie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtRepSortie.Name = "txtRepSortie";
			this.txtRepSortie.Size = new System.Drawing.Size(745, 22);
			this.txtRepSortie.TabIndex = 8;
			this.txtRepSortie.TabStop = false;
			this.txtRepSortie.Text = "D:\\DONNEES\\IDENTITOVIGI\\TESTS V36.0.1.2 & QUALIPAV V36.0.1.2\\Diffusion\\EG-Idem-CS" +
    "-V36.0.1.2-Sample\\Fichiers_lot2\\Fic_OK_testrapportincomplet";
			this.txtRepSortie.TextChanged += new System.EventHandler(this.txtRepSortie_TextChanged);
			// 
			// btnRepSortie
			// 
			this.btnRepSortie.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnRepSortie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRepSortie.Image = ((System.Drawing.Image)(resources.GetObject("btnRepSortie.Image")));
			this.btnRepSortie.Location = new System.Drawing.Point(760, 40);
			this.btnRepSortie.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.btnRepSortie.Name = "btnRepSortie";
			this.btnRepSortie.Size = new System.Drawing.Size(29, 29);
			this.btnRepSortie.TabIndex = 4;
			this.btnRepSortie.TabStop = false;
			this.btnRepSortie.UseVisualStyleBackColor = true;
			this.btnRepSortie.Click += new System.EventHandler(this.btnFicSource_Click);
			// 
			// txtFicSource
			// 
			this.txtFicSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFicSource.BackColor = System.Drawing.SystemColors.Control;
			this.txtFicSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFicSource.Location = new System.Drawing.Point(7, 40);
			this.txtFicSource.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.txtFicSource.Name = "txtFicSource";
			this.txtFicSource.Size = new System.Drawing.Size(745, 22);
			this.txtFicSource.TabIndex = 3;
			this.txtFicSource.TabStop = false;
			this.txtFicSource.TextChanged += new System.EventHandler(this.txtFicSource_TextChanged);
			// 
			// grpDetailErreurs
			// 
			this.grpDetailErreurs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpDetailErreurs.Controls.Add(this.richTextBox1);
			this.grpDetailErreurs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpDetailErreurs.Location = new System.Drawing.Point(11, 379);
			this.grpDetailErreurs.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.grpDetailErreurs.Name = "grpDetailErreurs";
			this.grpDetailErreurs.Padding = new System.Windows.Forms.Padding(5);
			this.grpDetailErreurs.Size = new System.Drawing.Size(796, 344);
			this.grpDetailErreurs.TabIndex = 18;
			this.grpDetailErreurs.TabStop = false;
			this.grpDetailErreurs.Text = "Détail anomalies";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(4, 23);
			this.richTextBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(786, 313);
			this.richTextBox1.TabIndex = 0;
			this.richTextBox1.TabStop = false;
			this.richTextBox1.Text = "";
			// 
			// btnFermer
			// 
			this.btnFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFermer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFermer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFermer.Image = global::Quatevia.Api.Lets.Idem.Properties.Resources.LoadBitmapThree();
			this.btnFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFermer.Location = new System.Drawing.Point(698, 729);
			this.btnFermer.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.btnFermer.Name = "btnFermer";
			this.btnFermer.Size = new System.Drawing.Size(110, 35);
			this.btnFermer.TabIndex = 12;
			this.btnFermer.TabStop = false;
			this.btnFermer.Text = "    Fermer";
			this.btnFermer.UseVisualStyleBackColor = true;
			this.btnFermer.Click += new System.EventHandler(this.quitterToolStripMenuItem_Click);
			// 
			// MenuStrip1
			// 
			this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rapportToolStripMenuItem,
            this.actionsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.helpToolStripMenuItem1});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(820, 24);
			this.MenuStrip1.TabIndex = 21;
			this.MenuStrip1.Text = "MenuStrip1";
			// 
			// actionsToolStripMenuItem
			// 
			this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ParamètresDePlageToolStripMenuItem});
			this.actionsToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
			this.actionsToolStripMenuItem.Size = new System.Drawing.Size(94, 20);
			this.actionsToolStripMenuItem.Text = "Paramétrage";
			// 
			// ParamètresDePlageToolStripMenuItem
			// 
			this.ParamètresDePlageToolStripMenuItem.Name = "ParamètresDePlageToolStripMenuItem";
			this.ParamètresDePlageToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
			this.ParamètresDePlageToolStripMenuItem.Text = "Paramètres de plage";
			this.ParamètresDePlageToolStripMenuItem.Click += new System.EventHandler(this.ParamètresDePlageToolStripMenuItem_Click);
			// 
			// aProposDeIDEMToolStripMenuItem
			// 
			this.aProposDeIDEMToolStripMenuItem.Name = "aProposDeIDEMToolStripMenuItem";
			this.aProposDeIDEMToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.aProposDeIDEMToolStripMenuItem.Text = "A propos de IDEM";
			this.aProposDeIDEMToolStripMenuItem.Click += new System.EventHandler(this.AProposDeIDEMToolStripMenuItem_Click);
			// 
			// AProposDeToolStripMenuItem
			// 
			this.AProposDeToolStripMenuItem.Name = "AProposDeToolStripMenuItem";
			this.AProposDeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.AProposDeToolStripMenuItem.Text = "Documentation";
			this.AProposDeToolStripMenuItem.Click += new System.EventHandler(this.AProposDeToolStripMenuItem_Click);
			// 
			// rapportToolStripMenuItem
			// 
			this.rapportToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
			this.rapportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OuvrirFicSortie,
            this.OuvrirFicMED,
            this.OuvrirFicSortieBonFic,
            this.OuvrirRapport2ToolStripMenuItem});
			this.rapportToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rapportToolStripMenuItem.Name = "rapportToolStripMenuItem";
			this.rapportToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
			this.rapportToolStripMenuItem.Text = "Visualisation";
			// 
			// OuvrirFicMED
			// 
			this.OuvrirFicMED.Name = "OuvrirFicMED";
			this.OuvrirFicMED.Size = new System.Drawing.Size(207, 22);
			this.OuvrirFicMED.Text = "Entrée MED";
			this.OuvrirFicMED.Click += new System.EventHandler(this.OuvrirFicMED_Click);
			// 
			// OuvrirFicSortie
			// 
			this.OuvrirFicSortie.Name = "OuvrirFicSortie";
			this.OuvrirFicSortie.Size = new System.Drawing.Size(207, 22);
			this.OuvrirFicSortie.Text = "MED erroné ou non supporté détaillé";
			this.OuvrirFicSortie.Click += new System.EventHandler(this.openTDBDetailErreursFormToolStripMenuItem_Click);
			// 
			// OuvrirFicSortieBonFic
			// 
			this.OuvrirFicSortieBonFic.Name = "OuvrirFicSortieBonFic";
			this.OuvrirFicSortieBonFic.Size = new System.Drawing.Size(207, 22);
			this.OuvrirFicSortieBonFic.Text = "Créer un MED en Sortie simple CP";
			this.OuvrirFicSortieBonFic.Click += new System.EventHandler(this.openTDBDetailErreursFormToolStripMenuItem1_Click);
			// 
			// OuvrirRapport2ToolStripMenuItem
			// 
			this.OuvrirRapport2ToolStripMenuItem.Name = "OuvrirRapport2ToolStripMenuItem";
			this.OuvrirRapport2ToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
			this.OuvrirRapport2ToolStripMenuItem.Text = "Détail anomalies";
			this.OuvrirRapport2ToolStripMenuItem.Click += new System.EventHandler(this.OuvrirRapport2ToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aProposDeIDEMToolStripMenuItem,
            this.AProposDeToolStripMenuItem});
			this.helpToolStripMenuItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(27, 20);
			this.helpToolStripMenuItem.Text = "?";
			// 
			// a_propos_de_idemToolStripMenuItem
			// 
			this.a_propos_de_idemToolStripMenuItem.Name = "a_propos_de_idemToolStripMenuItem";
			this.a_propos_de_idemToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.a_propos_de_idemToolStripMenuItem.Text = "A propos de IDEM";
			this.a_propos_de_idemToolStripMenuItem.Click += new System.EventHandler(this.a_propos_de_idemToolStripMenuItem_Click);
			// 
			// mnuAProposToolStripMenuItem
			// 
			this.mnuAProposToolStripMenuItem.Name = "mnuAProposToolStripMenuItem";
			this.mnuAProposToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
			this.mnuAProposToolStripMenuItem.Text = "Documentation";
			this.mnuAProposToolStripMenuItem.Click += new System.EventHandler(this.mnuAProposToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem1
			// 
			this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			this.helpToolStripMenuItem1.Size = new System.Drawing.Size(12, 20);
			// 
			// lblActivite
			// 
			this.lblActivite.AutoSize = true;
			this.lblActivite.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblActivite.Location = new System.Drawing.Point(8, 729);
			this.lblActivite.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblActivite.Name = "lblActivite";
			this.lblActivite.Size = new System.Drawing.Size(58, 15);
			this.lblActivite.TabIndex = 22;
			this.lblActivite.Text = "Activité :";
			// 
			// btnOuvrirMed
			// 
			this.btnOuvrirMed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOuvrirMed.BackColor = System.Drawing.SystemColors.Control;
			this.btnOuvrirMed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOuvrirMed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOuvrirMed.Image = global::Quatevia.Api.Lets.Idem.Properties.Resources.LoadBitmapOne();
			this.btnOuvrirMed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOuvrirMed.Location = new System.Drawing.Point(5, 211);
			this.btnOuvrirMed.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.btnOuvrirMed.Name = "btnOuvrirMed";
			this.btnOuvrirMed.Size = new System.Drawing.Size(784, 28);
			this.btnOuvrirMed.TabIndex = 11;
			this.btnOuvrirMed.Text = "    Démarrer le traitement du MED";
			this.btnOuvrirMed.UseVisualStyleBackColor = false;
			this.btnOuvrirMed.Click += new System.EventHandler(this.Traiter);
			// 
			// frmIdem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(820, 776);
			this.Controls.Add(this.lblActivite);
			this.Controls.Add(this.MenuStrip1);
			this.Controls.Add(this.btnFermer);
			this.Controls.Add(this.grpDetailErreurs);
			this.Controls.Add(this.grpTraitement);
			this.Controls.Add(this.grpAssimilation);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
			this.MinimumSize = new System.Drawing.Size(836, 814);
			this.Name = "frmIdem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "QUATEVIA_Idem_V";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIdem_FormClosing);
			this.Load += new System.EventHandler(this.frmIdem_Load);
			this.grpAssimilation.ResumeLayout(false);
			this.grpAssimilation.PerformLayout();
			this.grpTraitement.ResumeLayout(false);
			this.grpTraitement.PerformLayout();
			this.grpDetailErreurs.ResumeLayout(false);
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Container that owns ToolTip1 and is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox grpAssimilation;

		private System.Windows.Forms.TextBox txtNomETFPMSI;

		private System.Windows.Forms.TextBox txtFinessPMSI;

		private System.Windows.Forms.Label lblFinessPMSI;

		private System.Windows.Forms.GroupBox grpTraitement;

		private System.Windows.Forms.Button btnOuvrirRepSortie;

		private System.Windows.Forms.TextBox txtRepSortie;

		private System.Windows.Forms.Button btnRepSortie;

		private System.Windows.Forms.TextBox txtFicSource;

		private System.Windows.Forms.GroupBox grpDetailErreurs;

		private System.Windows.Forms.Button btnFermer;

		private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;

		private System.Windows.Forms.OpenFileDialog OpenFileDialog1;

		private System.Windows.Forms.ToolTip ToolTip1;

		/// <summary>
		/// Holds the current report text. Two handlers treat an empty box as meaning there is no
		/// report yet.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBox1;

		private System.Windows.Forms.MenuStrip MenuStrip1;

		private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem ParamètresDePlageToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem aProposDeIDEMToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem AProposDeToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem rapportToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem OuvrirFicMED;

		private System.Windows.Forms.ToolStripMenuItem OuvrirFicSortie;

		private System.Windows.Forms.ToolStripMenuItem OuvrirFicSortieBonFic;

		private System.Windows.Forms.ToolStripMenuItem OuvrirRapport2ToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem a_propos_de_idemToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem mnuAProposToolStripMenuItem;

		private System.Windows.Forms.Label lblSeparateur;

		/// <summary>
		/// Its item text supplies the separator for IdemControlReport, and its index is what is
		/// persisted.
		/// </summary>
		private System.Windows.Forms.ComboBox cboSeparateur;

		private System.Windows.Forms.Label lblTITechniqueEntrée;

		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;

		private System.Windows.Forms.Label lblTISupervision;

		private System.Windows.Forms.Label lblActivite;

		private System.Windows.Forms.Button btnOuvrirMed;

		private System.Windows.Forms.Button OuvrirSupFichiersDansFenetresDistinctes;

		private System.Windows.Forms.Button DémarrerLeTransfertDansLInteropération;

		private System.Windows.Forms.Button OpenRapportBtn;

		/// <summary>
		/// Visibility follows the CodesCIP setting, both at startup and after the parameter dialog
		/// closes.
		/// </summary>
		private System.Windows.Forms.Label lblCIP;
        #endregion
    }
}
