/*
 * Holds one parsed attribute: its name, quote character, the literal text if one was given, and a
 * DTD definition whose default fills in when there is no literal. Reset reuses the object for the
 * next attribute.
 */
namespace Sgml
{

    /// <summary>
    /// Digs the attribute default value out of teh Dtd in order to find XMLNS
    /// declarations.
    /// </summary>
    internal class Attribute 
    {
        internal string       Name;
        internal AttDef       DtdType;
        internal char         QuoteChar;
        internal string       literalValue;

		public void Reset(string name, string value, char quote)
		{
			Name         = name;
			literalValue = value;
			QuoteChar    = quote;
			// Clearing DtdType keeps a definition from the previous attribute out of Value.
			DtdType      = null;
		}

        public string Value 
        {
            get
            {
                // A literal wins. With none, the DTD default is used, and with neither the result
                // is null.
                if (literalValue != null) 
                {
                    return literalValue;
                }

                if (DtdType != null) 
                {
                    return DtdType.Default;
                }

                return null;
            }
            set
            {
                literalValue = value;
            }
        }

        public bool IsDefault 
        {
            get 
            {
                // True whenever no literal was given, even if Value still comes from the DTD.
                return literalValue == null;
            }
        }
    }
}
