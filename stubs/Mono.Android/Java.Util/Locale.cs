// Stand-in for the Android platform (Mono.Android): java.util.Locale, a language with an optional
// country.
namespace Java.Util
{
    public sealed partial class Locale : Java.Lang.Object
    {
        public Locale(string language) : this(language, "") { }
        public Locale(string language, string country) { Language = (language ?? "").ToLowerInvariant(); Country = (country ?? "").ToUpperInvariant(); }

        public string Language { get; private set; }
        public string Country { get; private set; }

        public static Locale German { get; } = new Locale("de");

        /// <summary>The locale of the machine's current culture.</summary>
        public static Locale Default
        {
            get
            {
                var c = System.Globalization.CultureInfo.CurrentCulture;
                string region = c.Name.Contains("-") ? c.Name.Substring(c.Name.IndexOf('-') + 1) : "";
                return new Locale(c.TwoLetterISOLanguageName, region);
            }
        }

        public override string ToString() { return Country.Length == 0 ? Language : Language + "_" + Country; }
        public override bool Equals(object obj) { var l = obj as Locale; return l != null ? l.ToString() == ToString() : base.Equals(obj); }
        public override int GetHashCode() { return ToString().GetHashCode(); }
    }
}
