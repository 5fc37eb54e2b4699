using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;

namespace MedicationLibrary
{
    /// <summary>
    /// Drug library loaded once at construction; a code may match either its 7-character or
    /// 13-character form.
    /// </summary>
    internal class MedLibraryTable
    {
		private readonly List<RefMedLib> medLibList;
		#region "Constructeur"
		public MedLibraryTable(string cheminReferentiel)
		{
			medLibList = LoadReferential(cheminReferentiel);
		}
		#endregion
		#region "Chargement du referentiel"
		// Charger le référentiel Med Lib
		// Utiliser mieux dans l'initialisation d'un controleur donné 
		private static List<RefMedLib> LoadReferential(string chemin)
		{
			// Liste des médicaments
			var medicaments = new List<RefMedLib>();

			// Lecture fichier texte en stream
			using (Stream c = FileResourceHelpers.ResourceFileHelper.LoadResourceStream(chemin))
				// Lecteur stream
				using (StreamReader lecteur = new StreamReader(c, Encoding.Default))
				{
					// Parcourir les lignes du fichier 
					string t;
					while ((t = lecteur.ReadLine()) != null)
					{
						if (t.Trim().Length == 0)
							continue;
						// CodeMed7|CodeMed13|ConditionPrescription|EstRetrocedable
						var champs = t.Split("|".ToCharArray());
						// Only the exact text "1" marks an entry as rétrocédable; any other value,
						// including "true", is false.
						medicaments.Add(RefMedLib.CreerRefMedLib(champs[0].Trim(), champs[1].Trim(), champs[2].Trim(), champs[3].Trim() == "1"));
					}
				}
			return medicaments;
		}
		#endregion

		#region "Fonction interne d'accés à la definition du médicament code COP 7 ou 13"

		// Retourne vrai si le code med passé en paramètre est non null
		// et présent dans le référentiel médicament
		public bool HasEntryForCode(string codeMed)
		{
			return (codeMed != null) ? medLibList.Where(o => o.CodeMed7 == codeMed || o.CodeMed13 == codeMed).Count() > 0 : false;
		}

		// Obtenir le code med 7
		public string FindCodeMed(string codeMed)
		{
			if (codeMed == null)
			{
				return string.Empty;
			}

			var resultats = medLibList.Where(o => o.CodeMed7 == codeMed || o.CodeMed13 == codeMed);

			if (resultats != null)
			{
				// Returns null, not empty, when no entry matches, because FirstOrDefault on
				// strings yields null.
				return resultats.Select(e => e.CodeMed7).FirstOrDefault();
			}

			return string.Empty;
		}
		// Obtenir le libellé
		public string GetLibelle(string codeMed)
		{
			if (!string.IsNullOrEmpty(codeMed))
			{
				var o = medLibList.Where(l => l.CodeMed7 == codeMed || l.CodeMed13 == codeMed);

				try
				{
					// An unknown non-empty code gives the fixed label below rather than an empty
					// string, so callers can tell empty input from a missing entry.
					return o.First().Libelle;
				}
				catch
				{
					return "Absent du référentiel";
				}
			}

			return string.Empty;
		}

		// Retourne vrai si le médicament est rétrocédable
		public bool HasRetrocedableEntry(string codeMed)
		{
			// Only the 7-character code is matched here, unlike the other lookups; an unknown code
			// returns false since the sequence is never null.
			var resultats = medLibList.Where(o => o.CodeMed7 == codeMed);

			if (resultats != null)
			{
				return resultats.Where(e => e.EstRetrocedable).Count() > 0;
			}

			return true;
		}
		#endregion
	}
}
