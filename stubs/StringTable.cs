// Stand-in for the program's hidden string table: by the owner's rule it decodes nothing and
// returns only a marker, the key in square brackets ("[7792]").
namespace ResourceStrings2
{
    public static class StringTable
    {
        public static string GetString(int key)
        {
            return "[" + key + "]";
        }

        public static string e7kLx7Bp2U(int key)
        {
            return GetString(key);
        }
    }
}
