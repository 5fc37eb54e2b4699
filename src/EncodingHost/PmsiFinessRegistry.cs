using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;

namespace EncodingHost
{
    /// <summary>
    /// Cette class gère le chargemenet du fichier contenant les association
    /// finmess-pmsi
    /// </summary>
    internal class PmsiFinessRegistry
    {
		/// <summary>
		/// Lazily created shared instance without locking, so concurrent first calls may each load
		/// the file.
		/// </summary>
		private static PmsiFinessRegistry instance;
		private readonly List<RefFinessPmsi> finessPmsiList;
		#region "Constructeur"
		public static PmsiFinessRegistry GetInstance()
		{
			if (instance == null)
			{
				// Embedded resource name; it must match the assembly's manifest resource exactly
				// or loading fails.
				instance = new PmsiFinessRegistry("Idem.Library.RefFinessTec.ressources.REF_FINESS_PMSI_V1.TXT");
			}

			return instance;
		}
		public PmsiFinessRegistry(string CheminReferentiel)
		{
			this.finessPmsiList = LoadReferential(CheminReferentiel);
		}
		#endregion
		#region "Chargement du referentiel"
		// Charger le référentiel FINESS-PMSI
		// Utiliser mieux dans l'initialisation d'un controleur donné 
		private static List<RefFinessPmsi> LoadReferential(string chemin)
		{
			// Liste des associations FINESS-PMSI
			List<RefFinessPmsi> associations = new List<RefFinessPmsi>();

			// Lecture fichier texte en stream
			using (Stream flux = FileResourceHelpers.ResourceFileHelper.LoadResourceStream(chemin))
				// Lecteur stream
				using (StreamReader lecteur = new StreamReader(flux, Encoding.Default))
				{
					// Parcourir les lignes du fichier 
					string t;
					while ((t = lecteur.ReadLine()) != null)
					{
						// Blank lines are skipped; any other line needs at least four fields, or it
						// throws and the registry is never built.
						if (t.Trim().Length == 0)
							continue;
						string[] champs = t.Split("|".ToCharArray());
						// FINESS_TEC|RAISON_SOCIALE|FINESS_GEO|ACTIF
						associations.Add(RefFinessPmsi.CreerRefFinessPmsi(champs[0].Trim(), champs[1].Trim(), champs[2].Trim(), champs[3].Trim()));
					}
				}

			return associations;
		}
		#endregion
		#region "Methodes d'accés aux donnéee FINESS-PMSI"		
		// Retourne si le code interne est dans le ref Finess-Pmsi
		public bool HasFiness(string finessPmsi)
		{
			return (string.IsNullOrEmpty(finessPmsi)) ? false : finessPmsiList.Where(o => o.FinessPmsi == finessPmsi).Count() > 0;
		}

		// Vérifi si le couple Finess-Pmsi est valide
		public bool HasFinessAndGeo(string finessPmsi, string finessGeo)
		{
			// Unlike HasFiness, empty strings are not rejected here and are compared like any
			// other value.
			return (finessPmsi == null || finessGeo == null) ? false : finessPmsiList.Any(o => o.FinessPmsi == finessPmsi && o.FinessGeo == finessGeo);
		}

		// Retourne les Finess_Geo et raisons sociales en fonction du Finess_interne
		public string BuildFinessReport(string finessPmsi)
		{
			StringBuilder sb = new StringBuilder();
			// An unknown code yields an empty report; each match adds "geo-raison sociale"
			// followed by a newline.
			var resultats = finessPmsiList.Where(o => o.FinessPmsi == finessPmsi);

			if (resultats != null)
			{
				foreach (var item in resultats)
				{
					sb.AppendFormat("{0}-{1}{2}", item.FinessGeo, item.RaisonSociale, Environment.NewLine);
				}
			}

			return sb.ToString();
		}

		// Retourne le code IPE en fonction du code Finess-Pmsi
		public string GetIpe(string finessPmsi)
		{
			if (finessPmsiList != null)
				return finessPmsiList.Where(f => f.FinessPmsi == finessPmsi).Select(f => f.Ipe).FirstOrDefault();

			return null;
		}
		#endregion
	}
}
