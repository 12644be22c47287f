/*
 * Holds a type row with an int Id, a TypeName string and an int ProvinceId.
 */
namespace FENSATRA.Contract.Entites.System
{
    public class FbfxType
    {
        public int Id { get; set; }

        public string TypeName { get; set; }

        public int ProvinceId { get; set; }
    }
}
