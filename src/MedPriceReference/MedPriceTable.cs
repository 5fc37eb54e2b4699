using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;

namespace MedPriceReference
{
    /// <summary>
    /// Holds the price reference loaded once at construction; lookups scan the whole list linearly
    /// on each call.
    /// </summary>
    internal class MedPriceTable
    {
		private readonly List<RefMedPrix> medPrixList;
		#region "Constructeur"
		public MedPriceTable(string CheminReferentiel)
		{
			medPrixList = LoadReferential(CheminReferentiel);
		}
		#endregion
		#region "Chargement du referentiel"
		// Charger le référentiel Med Prix
		// Utiliser mieux dans l'initialisation d'un controleur donné 
		private static List<RefMedPrix> LoadReferential(string e)
		{
			// Liste des médicaments
			List<RefMedPrix> medicaments = new List<RefMedPrix>();

			// Lecture fichier texte en stream
			using (Stream c = FileResourceHelpers.ResourceFileHelper.LoadResourceStream(e))
				// Lecteur stream
				using (StreamReader u = new StreamReader(c, Encoding.Default))
				{
					// Parcourir les lignes du fichier 
					string t;
					while ((t = u.ReadLine()) != null)
					{
						// Blank lines are skipped; any other line needs at least four pipe-separated
						// fields, otherwise indexing throws and construction fails. Prices are read
						// with a period as decimal mark, whatever the current culture.
						if (t.Trim().Length == 0)
							continue;
						string[] champs = t.Split("|".ToCharArray());
						// CodeMed7|Prix5|Prix95|Prix50
						medicaments.Add(RefMedPrix.CreerRefUcdLib(champs[0].Trim(), Double.Parse(champs[1].Trim(), CultureInfo.InvariantCulture), Double.Parse(champs[2].Trim(), CultureInfo.InvariantCulture), Double.Parse(champs[3].Trim(), CultureInfo.InvariantCulture)));
					}
				}

			return medicaments;
		}
		#endregion

		#region "Fonction interne d'accés au prix d'un medicament"

		// Retourne vrai si le prix passé en paramètre est compris entre le prix5
		// et le prix95 du référentiel medprix, ou si le médicament en est absent
		public bool IsPriceInRange(string codeMed, double prix)
		{
			var resultats = medPrixList.Where(o => o.CodeMed7 == codeMed);

			if (resultats != null)
			{
				RefMedPrix refPrix = resultats.FirstOrDefault();
				// Bounds are exclusive: with Prix5 = 2.0 and Prix95 = 10.0, a price of 2.0 or 10.0
				// is out of range. An unknown code is treated as in range.
				return (refPrix != null) ? (prix > refPrix.Prix5 && prix < refPrix.Prix95) : true;
			}

			return true;
		}

		#endregion
	}
}
