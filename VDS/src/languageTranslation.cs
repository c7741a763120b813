/*
 * A data holder that pairs an input and output name for a country and for a brand, alongside a
 * language string. Every property simply reads or writes its private field.
 */
namespace VDS
{
    public class languageTranslation
    {
        private string countryInname;

        public string CountryInname
        {
            get { return countryInname; }
            set { countryInname = value; }
        }
        private string countryOutname;

        public string CountryOutname
        {
            get { return countryOutname; }
            set { countryOutname = value; }
        }
        private string brandInname;

        public string BrandInname
        {
            get { return brandInname; }
            set { brandInname = value; }
        }
        private string brandOutname;

        public string BrandOutname
        {
            get { return brandOutname; }
            set { brandOutname = value; }
        }
        /// <summary>
        /// Nothing here links the language value to the name pairs or checks what it contains.
        /// </summary>
        private string language;

        public string Language
        {
            get { return language; }
            set { language = value; }
        }
    }
}
