// Stand-in for the program's hidden rule messages: by the owner's rule each accessor returns only
// a marker ("[02]" ... "[15]"), and ResourceManager.GetString(name) returns "[" + name + "]".
namespace ResourceStrings
{
    public static class Resources2
    {
        private class MarqueurManager : System.Resources.ResourceManager
        {
            /// <summary>
            /// System.Resources.ResourceManager gives the culture's resource text, or null for an
            /// unknown name; this override returns the name in brackets for every name.
            /// </summary>
            public override string GetString(string name)
            {
                return "[" + name + "]";
            }
        }

        public static readonly System.Resources.ResourceManager ResourceManager = new MarqueurManager();

        public static string ResourceString02() { return "[02]"; }
        public static string ResourceString03() { return "[03]"; }
        public static string ResourceString04() { return "[04]"; }
        public static string ResourceString05() { return "[05]"; }
        public static string ResourceString06() { return "[06]"; }
        public static string ResourceString07() { return "[07]"; }
        public static string ResourceString08() { return "[08]"; }
        public static string ResourceString09() { return "[09]"; }
        public static string ResourceString10() { return "[10]"; }
        public static string ResourceString11() { return "[11]"; }
        public static string ResourceString12() { return "[12]"; }
        public static string ResourceString13() { return "[13]"; }
        public static string ResourceString14() { return "[14]"; }
        public static string ResourceString15() { return "[15]"; }
    }
}
