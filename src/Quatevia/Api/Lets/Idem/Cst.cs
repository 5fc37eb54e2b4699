using System.Diagnostics.CodeAnalysis;

namespace Quatevia.Api.Lets.Idem
{
    /// <summary>Constantes utiles pour l'application IDem.</summary>
    internal class Cst
    {
    }
}
