/*
 * Province holds an int Id and a name; ProvinceInfo has the same shape with a long Id and is
 * marked Obsolete.
 */
namespace FENSATRA.Contract.Entites.System
{
    public class Province
    {
        public int Id { get; set; }

        public string ProvinceName { get; set; }
    }

    [global::System.Obsolete]
    public class ProvinceInfo
    {
        public long Id { get; set; }

        public string ProvinceName { get; set; }
    }
}
