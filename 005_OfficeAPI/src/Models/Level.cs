namespace OfficeAPI.Models
{
    /// <summary>
    /// Where a sublist hangs when the index panel is drawn: its parent index, the first-level
    /// list above it, and its depth.
    /// </summary>
    public class Level
    {
        public Level()
        {
        }

        public Level(string parentIndexId, string firstLevel, int levelNum)
        {
            ParentIndexId = parentIndexId;
            FirstLevel = firstLevel;
            LevelNum = levelNum;
        }

        public string ParentIndexId { get; set; }
        public string FirstLevel { get; set; }
        public int LevelNum { get; set; }
    }
}
