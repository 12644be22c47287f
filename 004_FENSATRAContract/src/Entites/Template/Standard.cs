/*
 * Holds one Standard row as thirteen string properties, followed by thirteen Ep constants that
 * give the matching column names. Each constant's value equals the name of the property it pairs
 * with, so renaming a property without its constant breaks that match.
 */
namespace FENSATRA.Contract.Entites.Template
{
    public class Standard
    {
        public string Id { get; set; }

        public string VarName { get; set; }

        public string TableName { get; set; }

        public string ItemType { get; set; }

        public string ItemName { get; set; }

        public string ItemNo { get; set; }

        public string ItemContent { get; set; }

        public string MinCol { get; set; }

        public string RealCol { get; set; }

        public string SaveCol { get; set; }

        public string ResultCol { get; set; }

        /// <summary>
        /// Coefficient and RandomNum are strings like the rest, so any numeric use needs parsing by
        /// the caller.
        /// </summary>
        public string Coefficient { get; set; }

        public string RandomNum { get; set; }

        /// <summary>
        /// These are const, so their values are embedded in any code that reads them, and changing
        /// one needs that code rebuilt.
        /// </summary>
        public const string EpIdFieldName = "Id";
        public const string EpVarNameFieldName = "VarName";
        public const string EpTableNameFieldName = "TableName";
        public const string EpItemTypeFieldName = "ItemType";
        public const string EpItemNameFieldName = "ItemName";
        public const string EpItemNoFieldName = "ItemNo";
        public const string EpItemContentFieldName = "ItemContent";
        public const string EpMinColFieldName = "MinCol";
        public const string EpRealColFieldName = "RealCol";
        public const string EpSaveColFieldName = "SaveCol";
        public const string EpResultColFieldName = "ResultCol";
        public const string EpCoefficientFieldName = "Coefficient";
        public const string EpRandomNumFieldName = "RandomNum";
    }
}
