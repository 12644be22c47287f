namespace WELMEREL.Contract.Entities.Mbs
{
    /// <summary>
    /// A node of a downloaded template file; InfoUri is the path form the relations and the user
    /// lies point at.
    /// </summary>
    public class Info
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string CommonXiangId { get; set; }
        public string Name { get; set; }
        public string FbfxId { get; set; }
        public InfoType InfoType { get; set; }
        public string InfoUri { get; set; }
        public int SortNo { get; set; }

        /// <summary>
        /// The template code: the part of InfoUri before the first colon, e.g. "SYSTEM_TEMPLATE".
        /// </summary>
        public string GetMbCodeFromUri()
        {
            return InfoUri?.Split(':')[0];
        }
    }

    /// <summary>
    /// The cell bytes of the Info named by InfoId.
    /// </summary>
    public class InfoCell
    {
        public string InfoId { get; set; }
        public byte[] Content { get; set; }
    }
}
