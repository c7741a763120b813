namespace VDS.Dico
{
    /// <summary>Ids of the dictionary texts of the remote pages (VdsString.GetVdsString), named after their number.</summary>
    public static class SC
    {
        public const uint ID36 = 36;
        public const uint ID43 = 43;
        public const uint ID268 = 268;
        public const uint ID334 = 334;
        public const uint ID548 = 548;
        public const uint ID566 = 566;
        public const uint ID567 = 567;
        public const uint ID568 = 568;
        public const uint ID836 = 836;
        public const uint ID1210 = 1210;
        public const uint ID2573 = 2573;
        public const uint ID2574 = 2574;
        public const uint ID2575 = 2575;
        public const uint ID2576 = 2576;
        public const uint ID2577 = 2577;
        public const uint ID2578 = 2578;
        public const uint ID2579 = 2579;
        public const uint ID2582 = 2582;
        public const uint ID2584 = 2584;
        public const uint ID2585 = 2585;
        public const uint ID2589 = 2589;
        public const uint ID2590 = 2590;
        public const uint ID2591 = 2591;
        public const uint ID2592 = 2592;
        public const uint ID2593 = 2593;
        public const uint ID2594 = 2594;
        public const uint ID2595 = 2595;
        public const uint ID2596 = 2596;
        public const uint ID2597 = 2597;
        public const uint ID2598 = 2598;
        public const uint ID2599 = 2599;
        public const uint ID2600 = 2600;
        public const uint ID2601 = 2601;
        public const uint ID2602 = 2602;
    }
}
