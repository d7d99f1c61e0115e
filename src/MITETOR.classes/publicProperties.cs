using K3Daten;

namespace MITETOR.classes
{
    public class publicProperties
    {
        static readonly publicProperties instance = new publicProperties();

        public static publicProperties Instance()
        {
            return instance;
        }

        /// <summary>The program's settings; the host may set their values.</summary>
        public CProperties PropertiesClass { get; } = new CProperties();
    }
}
