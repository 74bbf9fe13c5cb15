/*
 * Holds map URL templates, grid column titles, and a column enum tied to those titles by position.
 */
namespace Tomb
{
    public class Option
    {
        public static string LinkGooleMap = "https://www.google.com/maps/place/";
        public static string APIFormat = "https://www.google.com/search?tbm=map&authuser=0&hl=vi&q={0},{1}";
        public static string[] ColumnNames = { "STT", "Tên thành viên", "Giới tính", "Đời", "Ngày sinh", "Ngày mất", "Hưởng dương/ Thọ", "Nơi mất", "Nơi an táng" };
        public enum EnumColumn
        {
            /// <summary>
            /// Values start at 1, so each member is one more than its index in ColumnNames.
            /// </summary>
            STT = 1,
            Name,
            Gender,
            LevelInFamily,
            BirthDay,
            DeathDay,
            Age,
            DeathPlace,
            Link
        }
    }

    public static class ExtensionMethod
    {
        public static string GetName(this Option.EnumColumn column)
        {
            // For example, Gender (3) reads ColumnNames[2]. A value outside 1–9 throws
            // IndexOutOfRangeException.
            return Option.ColumnNames[(int)column - 1];
        }

        public static int ToInt(this Option.EnumColumn column)
        {
            return (int)column;
        }
    }
}
