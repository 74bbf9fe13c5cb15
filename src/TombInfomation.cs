/*
 * Holds one tomb's details as plain settable properties. LevelInFamily is the only number, and
 * LinkGoogleMap holds the address behind TitleGoogleMap.
 */
namespace Tomb
{
    public class TombInfomation
    {
        public string Name { get; set; }
        public string Gender { get; set; }
        public int LevelInFamily { get; set; }
        public string BirthDay { get; set; }
        public string DeadDay { get; set; }
        public string Age { get; set; }
        public string DeadPlace { get; set; }
        public string TitleGoogleMap { get; set; }
        public string LinkGoogleMap { get; set; }
    }
}
