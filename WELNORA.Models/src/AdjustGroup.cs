/*
 * Plain data holder for one adjustment group: an id, a numeric address, two name forms, a variable
 * name, a description and a mark.
 */
namespace WELNORA.Models
{
    public class AdjustGroup
    {
        public int Id { get; set; }
        public int Address { get; set; }
        public string CnName { get; set; }
        public string EnName { get; set; }
        public string VarName { get; set; }
        public string Describe { get; set; }
        public string Mark { get; set; }
    }
}
