using System;
using System.Resources;

namespace Sgml {
        // Class: Attribute
        // Implements the concept of an XML attribute for an XML element
        internal class Attribute {
                // Field: Name
                // Specifies the name of the attribute
                internal string Name;

                // Field: DtdType
                // Specifies the type of the attribute, as declared in the DTD
                internal AttDef DtdType;

                // Field: QuoteChar
                // Specifies the quote type used to wrap the attribute value
                internal char QuoteChar;

                // Field: literalValue
                // Specifies the value of the attribute, unprocessed, as read from the input stream
                internal string literalValue;

                // Constructor
                // Construct a blank attribute to be populated with a call to Reset
                internal Attribute() {}

                // Method: Reset
                // Set the attribute properties
                //
                // Parameters:
                // name - the attribute name
                // value - the initial value of the attribute
                // quote - the character used to quote attribute values
                //
                // See Also: QuoteChar
                public void Reset(string name, string value, char quote) {
                  // DtdType is cleared so a reused attribute does not keep the previous
                  // attribute's definition.
                  Name = name;
                  literalValue = value;
                  QuoteChar = quote;
                  DtdType = null;
                }

                // Property: Value
                // Get or set the string value of the attribute
                public string Value {
                  get {
                    // The literal value wins. Otherwise the DTD default is used, and null when
                    // there is neither.
                    if (literalValue != null) return literalValue;
                    if (DtdType != null) return DtdType.Default;
                    return null;
                  }
                  set {
                    literalValue = value;
                  }
                }

                // Property: IsDefault
                // Returns whether or not the attribute is that which was defined in the DTD
                public bool IsDefault {
                  // True whenever no literal value was read, even if no DTD definition is
                  // attached.
                  get { return literalValue == null; }
                }
        }
}
