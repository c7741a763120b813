namespace VDS.Dico
{
    /// <summary>Ids of the dictionary texts of messages; the dictionary file gives each its name.</summary>
    public static class Language
    {
        public const uint MES_PROMPT_KEY = 62000;
        public const uint VDS_ECU_PART_JUMP = 62001;
        public const uint MES_ADDKEY_SUCCESS = 62002;
        public const uint VDS_ECU_PART_STAMP = 62003;
        public const uint VDS_ECU_PART_TITLE = 62004;
        public const uint VDS_ECU_PART_MIN_5A = 62005;
        public const uint LAB_PLEASE_RE_ENTER_1 = 62006;
        public const uint MES_BP11NOFLASHDRIVER = 62007;
        public const uint VDS_ECU_PART_REGISTER = 62008;
        public const uint VDS_ECU_PART_TITLE_MG = 62009;
        public const uint VDS_ECU_PART_VIEW_BOK = 62010;
        public const uint MES_BP11PARAMETERERROR = 62011;
        public const uint VDS_ECU_PART_ECM_CHECK = 62012;
        public const uint VDS_ECU_PART_LESS_35_3V = 62013;
        public const uint VDS_ECU_PART_RECORD_TIP = 62014;
        public const uint MES_I0OR7K16NOFLASHDRIVER = 62015;
        public const uint VDS_ECU_PART_LESS_VOLTAGE = 62016;
        public const uint MES_BP11SECURITYACCESSFAIL = 62017;
        public const uint MES_I0OR7K16PARAMETERERROR = 62018;
        public const uint VDS_ECU_PART_TITLE_REPLACE = 62019;
        public const uint MES_BP11OPERATIONSUCCESSFUL = 62020;
        public const uint MES_I0OR7K16CKREPROGRAM_ING = 62021;
        public const uint VDS_ECU_ECM_JISHU_INCHINESE = 62022;
        public const uint VDS_ECU_PART_ECM_IN_CHINESE = 62023;
        public const uint VDS_ECU_PART_ECM_JUMP_CHECK = 62024;
        public const uint MES_BP11OPERATIONIN_PROGRESS = 62025;
        public const uint MES_BP11SECURITYACCESSDENIED = 62026;
        public const uint MES_I0OR7K16AVR_NOTCONFIGURE = 62027;
        public const uint MES_I0OR7K16OPERATIONDISABLE = 62028;
        public const uint MES_I0OR7K16SEINSPECTIONFILL = 62029;
        public const uint VDS_ECU_PART_CONNECT_CHARGER = 62030;
        public const uint VDS_ECU_PART_ECM_SUCCESS_TIP = 62031;
        public const uint MES_BP11OPERATIONNOTPERFORMED = 62032;
        public const uint MES_BP11OPERATIONCOMPLETEDFAIL = 62033;
        public const uint MES_I0OR7K16SECURITYACCESSFAIL = 62034;
        public const uint MES_ENTER_AN_INCORRECT_PIN_CODE = 62035;
        public const uint MES_I0OR7K16CYCLICALPROCESSFAIL = 62036;
        public const uint MES_I0OR7K16ECUIN_FINALTESTMODE = 62037;
        public const uint MES_I0OR7K16OPERATIONSUCCESSFUL = 62038;
        public const uint MES_I0OR7K16OPERATIONIN_PROGRESS = 62039;
        public const uint MES_I0OR7K16SECURITYACCESSDENIED = 62040;
        public const uint MES_I0OR7K16CONDITIONINCORRECTING = 62041;
        public const uint MES_I0OR7K16OPERATIONNOTPERFORMED = 62042;
        public const uint MES_I0OR7K16INSTRUCTIONTERMINATION = 62043;
        public const uint MES_I0OR7K16OPERATIONCOMPLETEDFAIL = 62044;
        public const uint MES_I0OR7K16FINGERPRINTWRITINGERROR = 62045;
        public const uint MES_I0OR7K16CKSERIALNUMBERISNOTMATCHED = 62046;
        public const uint MES_I0OR7K16AVR_AUTOS_IZEPROGRAM_OUTOFLIMIT = 62047;
    }
}
