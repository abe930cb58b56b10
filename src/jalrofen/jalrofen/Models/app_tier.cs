namespace ixtaro.jalrofen.common.server_side_models
{
    /// <summary>
    /// The tier of a product (see IxtaroProducts: Lite, Full and Plus editions).
    /// </summary>
    internal enum app_tier
    {
        lite,
        full,
        plus,
    }
}
