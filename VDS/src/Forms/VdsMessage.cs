namespace VDS.Forms
{
    /// <summary>
    /// The activation dialog's text ids (VdsString.GetVdsString), in the dictionary VDSUI<language>.tuu.
    /// </summary>
    public static class VdsMessage
    {
        public const uint MSG_ACTIVATE_AUTO = 63000;
        public const uint MSG_ACTIVATE_AUTOMATIC = 63001;
        public const uint MSG_ACTIVATE_DEFAULT_DESC = 63002;
        public const uint MSG_ACTIVATE_DESC_1 = 63003;
        public const uint MSG_ACTIVATE_DESC_2 = 63004;
        public const uint MSG_ACTIVATE_DESC_3 = 63005;
        public const uint MSG_ACTIVATE_DESC_4 = 63006;
        public const uint MSG_ACTIVATE_DESC_5 = 63007;
        public const uint MSG_ACTIVATE_DESC_6 = 63008;
        public const uint MSG_ACTIVATE_DESC_8 = 63009;
        public const uint MSG_ACTIVATE_MANUAL = 63010;
        public const uint MSG_ACTIVATE_MENUAL = 63011;
        public const uint MSG_ACTIVATE_MENUAL_1 = 63012;
        public const uint MSG_ACTIVATE_MENUAL_11 = 63013;
        public const uint MSG_ACTIVATE_MENUAL_2 = 63014;
        public const uint MSG_ACTIVATE_MENUAL_3 = 63015;
        public const uint MSG_ACTIVATE_MENUAL_4 = 63016;
        public const uint MSG_ACTIVATE_MENUAL_5 = 63017;
        public const uint MSG_ACTIVATE_MSG_1 = 63018;
        public const uint MSG_ACTIVATE_MSG_10 = 63019;
        public const uint MSG_ACTIVATE_MSG_11 = 63020;
        public const uint MSG_ACTIVATE_MSG_14 = 63021;
        public const uint MSG_ACTIVATE_MSG_2 = 63022;
        public const uint MSG_ACTIVATE_MSG_3 = 63023;
        public const uint MSG_ACTIVATE_MSG_4 = 63024;
        public const uint MSG_ACTIVATE_MSG_6 = 63025;
        public const uint MSG_ACTIVATE_MSG_7 = 63026;
        public const uint MSG_ACTIVATE_MSG_8 = 63027;
        public const uint MSG_ACTIVATE_MSG_9 = 63028;
        public const uint MSG_ACTIVATE_SAVE_DESC = 63029;
        public const uint MSG_ACTIVATE_SELECT = 63030;
        public const uint MSG_ACTIVATE_TITLE = 63031;
        public const uint MSG_ACTIVATE_TXTTIP_ACCOUNT = 63032;
        public const uint MSG_AUTHENTICATION_FAIL = 63033;
        public const uint MSG_EXIT_DESC = 63034;
        public const uint MSG_MENU_ACTIVATE = 63035;
        public const uint MSG_SURE_DESC = 63036;
    }
}
