namespace FENSATRA.Contract.Entites.Template
{
    /// <summary>
    /// One linear table row, identified by Id together with VarName.
    /// </summary>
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
        /// Kept as a string like every other column; callers do any numeric conversion.
        /// </summary>
        public string Coefficient { get; set; }

        public string RandomNum { get; set; }
    }
}
