namespace OfficeAPI.Fonts
{
    /// <summary>
    /// The icons the buttons draw, by their code point in the product's icon font.
    /// </summary>
    public enum FontIcon
    {
        SyviRioMenu = 58880,
        Sync = 58887
    }
}
