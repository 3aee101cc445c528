namespace OfficeAPI.Models
{
    /// <summary>
    /// A portal user or group, offered by user-group indexes.
    /// </summary>
    public class UserGroup
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsUser { get; set; }
    }
}
