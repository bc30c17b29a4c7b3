/// <summary>
/// An asset container or its proxy, as AssetManager keeps them by container type name. AssetManager
/// releases each of them through this interface.
/// </summary>
public interface IAssetContainer : IReleasable
{
}
