namespace XML_Orders_Submitter.Classes
{
    public class VB6
    {
        /// <summary>
        /// VB6 VarType values; the last three are the ADO type numbers of the same names.
        /// </summary>
        public enum vbDataTypes
        {
            vbInteger = 2,
            vbLong = 3,
            vbSingle = 4,
            vbDouble = 5,
            vbCurrency = 6,
            vbDate = 7,
            vbString = 8,
            vbBoolean = 11,
            vbBigInt = 20,
            vbNumeric = 131,
            vbVarChar = 200
        }
    }
}
