// Stand-in for the hidden strings that frmIdem reads: by the owner's rule each strNNNN is only
// the marker StringTable.GetString(NNNN), read from the same table as IdemControlReport.
using ResourceStrings2;

namespace Quatevia.Api.Lets.Idem
{
    internal static class ParamXXX
    {
        public static readonly string str284 = StringTable.GetString(284);
        public static readonly string str2536 = StringTable.GetString(2536);
        public static readonly string str2672 = StringTable.GetString(2672);
        public static readonly string str6434 = StringTable.GetString(6434);
        public static readonly string str7792 = StringTable.GetString(7792);
        public static readonly string str7816 = StringTable.GetString(7816);
        public static readonly string str7882 = StringTable.GetString(7882);
        public static readonly string str7894 = StringTable.GetString(7894);
        public static readonly string str7976 = StringTable.GetString(7976);
        public static readonly string str8002 = StringTable.GetString(8002);
        public static readonly string str8082 = StringTable.GetString(8082);
        public static readonly string str8162 = StringTable.GetString(8162);
        public static readonly string str8168 = StringTable.GetString(8168);
        public static readonly string str8174 = StringTable.GetString(8174);
        public static readonly string str8232 = StringTable.GetString(8232);
        public static readonly string str8426 = StringTable.GetString(8426);
        public static readonly string str8568 = StringTable.GetString(8568);
        public static readonly string str8642 = StringTable.GetString(8642);
        public static readonly string str8730 = StringTable.GetString(8730);
        public static readonly string str8762 = StringTable.GetString(8762);
        public static readonly string str8812 = StringTable.GetString(8812);
        public static readonly string str8892 = StringTable.GetString(8892);
        public static readonly string str8934 = StringTable.GetString(8934);
        public static readonly string str9070 = StringTable.GetString(9070);
        public static readonly string str9174 = StringTable.GetString(9174);
        public static readonly string str9264 = StringTable.GetString(9264);
        public static readonly string str9420 = StringTable.GetString(9420);
        public static readonly string str9494 = StringTable.GetString(9494);
        public static readonly string str9500 = StringTable.GetString(9500);
        public static readonly string str9628 = StringTable.GetString(9628);
        public static readonly string str9714 = StringTable.GetString(9714);
        public static readonly string str9756 = StringTable.GetString(9756);
        public static readonly string str9804 = StringTable.GetString(9804);
        public static readonly string str10058 = StringTable.GetString(10058);
        public static readonly string str10242 = StringTable.GetString(10242);
        public static readonly string str10326 = StringTable.GetString(10326);
        public static readonly string str10400 = StringTable.GetString(10400);
        public static readonly string str10454 = StringTable.GetString(10454);
        public static readonly string str10530 = StringTable.GetString(10530);
        public static readonly string str10690 = StringTable.GetString(10690);
        public static readonly string str10736 = StringTable.GetString(10736);
        public static readonly string str10896 = StringTable.GetString(10896);
        public static readonly string str10958 = StringTable.GetString(10958);
        public static readonly string str11008 = StringTable.GetString(11008);
        public static readonly string str11052 = StringTable.GetString(11052);
        public static readonly string str11082 = StringTable.GetString(11082);
        public static readonly string str11154 = StringTable.GetString(11154);
        public static readonly string str11336 = StringTable.GetString(11336);
        public static readonly string str11426 = StringTable.GetString(11426);
        public static readonly string str11506 = StringTable.GetString(11506);
        public static readonly string str11716 = StringTable.GetString(11716);
        public static readonly string str11818 = StringTable.GetString(11818);
        public static readonly string str12008 = StringTable.GetString(12008);
        public static readonly string str12080 = StringTable.GetString(12080);
        public static readonly string str12160 = StringTable.GetString(12160);
        public static readonly string str12248 = StringTable.GetString(12248);
        public static readonly string str12344 = StringTable.GetString(12344);
        public static readonly string str12402 = StringTable.GetString(12402);
        public static readonly string str12486 = StringTable.GetString(12486);
        public static readonly string str12578 = StringTable.GetString(12578);
    }
}
