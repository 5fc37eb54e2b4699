/*
 * A known FINESS must list its two sites as 'number-label' lines and give an IPE; an unknown one
 * gives false, an empty report and a null IPE.
 */
using EncodingHost;
using Xunit;

namespace Idem.Tests
{
    public class FinessRegistryTests
    {
        // Ce que fait frmIdem quand un FINESS de 9 caractères est saisi.
        [Fact]
        public void SaisieFinessAfficheLesSitesDUnEtablissementConnu()
        {
            PmsiFinessRegistry registre = PmsiFinessRegistry.GetInstance();

            Assert.True(registre.HasFiness("750000011"));
            // Splitting drops empty entries, so a trailing newline after the last site does not
            // change the result.
            string[] sites = registre.BuildFinessReport("750000011").Split(new[] { System.Environment.NewLine }, System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "750000029-CENTRE HOSPITALIER EXEMPLE", "750000037-CENTRE HOSPITALIER EXEMPLE - SITE NORD" }, sites);
            Assert.Equal("750000045", registre.GetIpe("750000011"));

            Assert.False(registre.HasFiness("999999999"));
            Assert.Equal("", registre.BuildFinessReport("999999999"));
            Assert.Null(registre.GetIpe("999999999"));
        }
    }
}
