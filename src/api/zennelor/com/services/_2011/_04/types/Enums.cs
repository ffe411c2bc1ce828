namespace api.zennelor.com.services._2011._04.types
{
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute(Name="CountryEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum CountryEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AF = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AL = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DZ = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AS = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AD = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AO = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AI = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AQ = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AG = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AR = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AM = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AW = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AU = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AT = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AZ = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BS = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BH = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BD = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BB = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BY = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BE = 21,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BZ = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BJ = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BM = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BO = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BA = 27,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BW = 28,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BV = 29,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BR = 30,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IO = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BN = 32,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BG = 33,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BF = 34,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BI = 35,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KH = 36,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CM = 37,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CA = 38,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CV = 39,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KY = 40,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CF = 41,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TD = 42,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CL = 43,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CN = 44,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CX = 45,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CC = 46,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CO = 47,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KM = 48,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CG = 49,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CK = 50,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CR = 51,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CI = 52,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HR = 53,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CU = 54,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CY = 55,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CZ = 56,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DK = 57,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DJ = 58,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DM = 59,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DO = 60,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TP = 61,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EC = 62,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EG = 63,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SV = 64,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GQ = 65,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ER = 66,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EE = 67,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ET = 68,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FK = 69,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FO = 70,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FJ = 71,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FI = 72,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FR = 73,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FX = 74,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GF = 75,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PF = 76,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TF = 77,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GA = 78,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GM = 79,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GE = 80,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DE = 81,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GH = 82,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GI = 83,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GR = 84,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GL = 85,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GD = 86,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GP = 87,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GU = 88,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GT = 89,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GN = 90,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GW = 91,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GY = 92,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HT = 93,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HM = 94,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HN = 95,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HK = 96,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HU = 97,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IS = 98,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IN = 99,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ID = 100,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IR = 101,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IQ = 102,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IE = 103,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IL = 104,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IT = 105,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JM = 106,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JP = 107,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JO = 108,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KZ = 109,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KE = 110,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KI = 111,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KP = 112,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KR = 113,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KW = 114,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KG = 115,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LA = 116,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LV = 117,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LB = 118,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LS = 119,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LR = 120,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LY = 121,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LI = 122,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LT = 123,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LU = 124,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MO = 125,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MK = 126,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MG = 127,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MW = 128,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MY = 129,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MV = 130,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ML = 131,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MT = 132,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MH = 133,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MQ = 134,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MR = 135,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MU = 136,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        YT = 137,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MX = 138,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FM = 139,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MD = 140,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MC = 141,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MN = 142,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MS = 143,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MA = 144,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MZ = 145,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MM = 146,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NA = 147,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NR = 148,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NP = 149,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NL = 150,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AN = 151,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NC = 152,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NZ = 153,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NI = 154,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NE = 155,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NG = 156,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NU = 157,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NF = 158,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MP = 159,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NO = 160,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OM = 161,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PK = 162,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PW = 163,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PA = 164,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PG = 165,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PY = 166,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PE = 167,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PH = 168,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PN = 169,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PL = 170,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PT = 171,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PR = 172,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        QA = 173,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RE = 174,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RO = 175,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RU = 176,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RW = 177,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KN = 178,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LC = 179,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VC = 180,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WS = 181,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SM = 182,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ST = 183,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SA = 184,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SN = 185,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SC = 186,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SL = 187,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SG = 188,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SK = 189,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SI = 190,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SB = 191,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SO = 192,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZA = 193,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GS = 194,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ES = 195,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LK = 196,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SH = 197,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PM = 198,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SD = 199,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SR = 200,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SJ = 201,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SZ = 202,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SE = 203,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CH = 204,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SY = 205,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TW = 206,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TJ = 207,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TZ = 208,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TH = 209,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TG = 210,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TK = 211,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TO = 212,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TT = 213,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TN = 214,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TR = 215,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TM = 216,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TC = 217,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TV = 218,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UG = 219,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UA = 220,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AE = 221,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GB = 222,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        US = 223,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UM = 224,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UY = 225,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UZ = 226,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VU = 227,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VA = 228,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VE = 229,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VN = 230,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VG = 231,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VI = 232,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        WF = 233,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EH = 234,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        YE = 235,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        YU = 236,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZR = 237,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZM = 238,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZW = 239,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CurrencyEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum CurrencyEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        USD = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EUR = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GBP = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ALL = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AFN = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ARS = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AWG = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AUD = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AZN = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BSD = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BBD = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BYR = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BZD = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BMD = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BOB = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BAM = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BWP = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BGN = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BRL = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BND = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KHR = 21,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CAD = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KYD = 23,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CLP = 24,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CNY = 25,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        COP = 26,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CRC = 27,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HRK = 28,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CUP = 29,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CZK = 30,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DKK = 31,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DOP = 32,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        XCD = 33,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EGP = 34,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SVC = 35,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EEK = 36,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FKP = 37,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FJD = 38,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GHC = 39,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GIP = 40,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GTQ = 41,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GGP = 42,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GYD = 43,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HNL = 44,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HKD = 45,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HUF = 46,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ISK = 47,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        INR = 48,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IDR = 49,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IRR = 50,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IMP = 51,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ILS = 52,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JMD = 53,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JPY = 54,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        JEP = 55,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KZT = 56,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KPW = 57,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KRW = 58,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        KGS = 59,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LAK = 60,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LVL = 61,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LBP = 62,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LRD = 63,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LTL = 64,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MKD = 65,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MYR = 66,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MUR = 67,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MXN = 68,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MNT = 69,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MZN = 70,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NAD = 71,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NPR = 72,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ANG = 73,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NZD = 74,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NIO = 75,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NGN = 76,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NOK = 77,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OMR = 78,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PKR = 79,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PAB = 80,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PYG = 81,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PEN = 82,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PHP = 83,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PLN = 84,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        QAR = 85,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RON = 86,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RUB = 87,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SHP = 88,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SAR = 89,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RSD = 90,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SCR = 91,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SGD = 92,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SBD = 93,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SOS = 94,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZAR = 95,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        LKR = 96,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SEK = 97,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CHF = 98,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SRD = 99,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SYP = 100,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TWD = 101,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        THB = 102,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TTD = 103,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRY = 104,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TRL = 105,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TVD = 106,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UAH = 107,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UYU = 108,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UZS = 109,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VEF = 110,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VND = 111,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        YER = 112,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZWD = 113,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GatewayTransactionStatusEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum GatewayTransactionStatusEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Approved = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Declined = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fraud = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 5,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GenderTypeEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum GenderTypeEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Male = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Female = 2,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="LanguageEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum LanguageEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        English = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        French = 2,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderRequestStatusEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum OrderRequestStatusEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GatewayError = 2,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="OrderTransactionStatusTypeEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum OrderTransactionStatusTypeEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Failed = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManualCancel = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ManualSuspend = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoCancel = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoSuspend = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChargebackCancel = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReturnCancel = 10,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TimeUnitEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum TimeUnitEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Day = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Week = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Month = 3,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="UpsellModeEnum", Namespace="http://api.zennelor.com/services/2011/04/types")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    public enum UpsellModeEnum
    {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AppendToExistingOrder = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateNewOrder = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CreateNewOrderAndFlipAccountUsage = 2,
    }
}
