namespace ixtaro.jalrofen.common.server_side_models
{
    /// <summary>
    /// The tier of a product (IxtaroProduct.tier).
    /// </summary>
    internal enum app_tier
    {
    }
}
