/*
 * Checks InfoMedControle's rules one field at a time by building a single record and comparing its
 * error codes with the first three characters of the expected rule message.
 * Settings.Default.CodesCIP chooses which reference tables records use, and the CIP test must
 * clear the cached tables by reflection after switching the setting on and again after switching
 * it off.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using MedPriceReference;
using Quatevia.Api.Lets.Idem.Model;
using Quatevia.Api.Lets.Idem.Properties;
using Xunit;
using R = ResourceStrings.Resources2;

namespace Idem.Tests
{
    /// <summary>
    /// Les règles d'InfoMedControle, par champ. Table UCD : 9000001 non rétrocédable (prix 2 à 10),
    /// 9000002 rétrocédable (100 à 500), 9000003 sans ligne de prix, 9000004 non rétrocédable (5.5 à 20).
    /// </summary>
    public class ReglesTests
    {
        private static string[] Codes(string code, double? pmp, double? dpa, double achat, double retro = 0, double deliv = 1, double ehpad = 0)
        {
            return InfoMedControle.CreerInfoMed(1, "750000029", code, "LIB", pmp, dpa, achat, retro, deliv, ehpad).Validate().Select(e => e.ErrorCode).ToArray();
        }

        private static string[] Attendu(string message)
        {
            return new[] { message.Substring(0, 3) };
        }

        [Fact]
        public void CodeMedicament()
        {
            // An unknown code gives ResourceString02 alone, even with both prices missing.
            Assert.Equal(Attendu(R.ResourceString02()), Codes("0000000", null, null, 0));
            Assert.Empty(Codes("9000001", 5, 5, 1));
            Assert.Empty(Codes("3400890000011", 5, 5, 1));
        }

        [Fact]
        public void PrixUnitaire()
        {
            // With every quantity zero, a null dpa gives ResourceString11 instead of the
            // ResourceString10 it gives in PrixAchat when achat is 1.
            Assert.Equal(Attendu(R.ResourceString11()), Codes("9000001", 5, null, 0, 0, 0, 0));
            Assert.Equal(Attendu(R.ResourceString03()), Codes("9000001", -1, 5, 1));
            Assert.Equal(Attendu(R.ResourceString09()), Codes("9000001", 0, 5, 1));
            Assert.Equal(Attendu(R.ResourceString09()), Codes("9000001", null, 5, 1));
            Assert.Equal(Attendu(R.ResourceString14()), Codes("9000001", 10, 5, 1));
            // 9000003 has no price row, so no price can fall out of range.
            Assert.Empty(Codes("9000003", 1000, 1000, 1));
        }

        [Fact]
        public void TablePrixAPointDecimalEtLigneVideSousCultureFrancaise()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // fr-FR uses a comma as decimal separator, so these asserts pass only if the table
                // reads its point-decimal bound 5.5 without the current culture: 5.6 inside, 5.4
                // outside.
                CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
                MedPriceTable table = new MedPriceTable("Idem.Library.RefMedTec.ressources.REF_UCD_PRIX_V1.TXT");
                Assert.True(table.IsPriceInRange("9000004", 5.6));
                Assert.False(table.IsPriceInRange("9000004", 5.4));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PrixAchat()
        {
            Assert.Equal(Attendu(R.ResourceString12()), Codes("9000001", null, 5, 0, 0, 0, 0));
            Assert.Equal(Attendu(R.ResourceString04()), Codes("9000001", 5, -1, 1));
            Assert.Equal(Attendu(R.ResourceString10()), Codes("9000001", 5, 0, 1));
            Assert.Equal(Attendu(R.ResourceString10()), Codes("9000001", 5, null, 1));
            Assert.Equal(Attendu(R.ResourceString15()), Codes("9000001", 5, 2, 1));
        }

        [Fact]
        public void Quantites()
        {
            Assert.Equal(Attendu(R.ResourceString05()), Codes("9000001", 5, 5, -1));
            Assert.Equal(Attendu(R.ResourceString06()), Codes("9000001", 5, 5, 1, -1));
            // A retro quantity on 9000001 gives ResourceString08; on 9000002 the same quantity is
            // accepted.
            Assert.Equal(Attendu(R.ResourceString08()), Codes("9000001", 5, 5, 1, 1));
            Assert.Empty(Codes("9000002", 200, 200, 1, 1));
            Assert.Equal(Attendu(R.ResourceString07()), Codes("9000001", 5, 5, 1, 0, -1));
            Assert.Equal(Attendu(R.ResourceString07()), Codes("9000001", 5, 5, 1, 0, 1, -1));
        }

        [Fact]
        public void FinessGeographique()
        {
            InfoMedControle info = InfoMedControle.CreerInfoMed(1, "750000037", "9000001", "LIB", 5, 5, 1, 0, 1, 0);
            Assert.Null(info.ValiderFiness("750000011"));
            // A site outside the entity's list gives the whole ResourceString13 message, not only
            // its code.
            Assert.Equal(R.ResourceString13(), info.ValiderFiness("690000012"));
            // Même FINESS : pas de recherche dans le registre.
            Assert.Null(info.ValiderFiness("750000037"));
        }

        [Fact]
        public void CodesCipPrennentLesTablesCip()
        {
            try
            {
                Settings.Default.CodesCIP = true;
                RechargerTables();
                Assert.Empty(Codes("3000001", 3, 3, 1));
                Assert.Equal(Attendu(R.ResourceString14()), Codes("3000001", 8, 3, 1));
                // Under the CIP tables 9000001 is unknown and gives ResourceString02.
                Assert.Equal(Attendu(R.ResourceString02()), Codes("9000001", null, null, 0));
            }
            finally
            {
                // Reset in finally without Save, so the change stays in memory and later tests
                // load the tables for CodesCIP false again.
                Settings.Default.CodesCIP = false;
                RechargerTables();
            }
        }

        /// <summary>Les tables sont statiques : on les vide pour que la prochaine instance les recharge.</summary>
        private static void RechargerTables()
        {
            foreach (string champ in new[] { "medLibrary", "medPrices" })
            {
                // The names must match the private static fields; GetField returns null for a
                // missing name and SetValue would then throw.
                typeof(InfoMedControle).GetField(champ, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
    }
}
