namespace OfficeAPI
{
    /// <summary>
    /// One index value being filed. For a user or group, Value holds "user:id" or "group:id" and
    /// DisplayValue the name shown, which the naming grammar uses.
    /// </summary>
    public class Index
    {
        public Index()
        {
        }

        public Index(string name, string value, string type)
        {
            Name = name;
            Value = value;
            Type = type;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public bool IsMandatory { get; set; }
        public string DisplayValue { get; set; }
        public string AssociatedListName { get; set; }
    }
}
