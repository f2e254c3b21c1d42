// Namespaces of the generated tables and the asset-bundle library that ConfigMng and the player data files name in their usings.
namespace SmartAssetBundle { }
namespace TABLE { }
namespace TABLE_RANDOM { }
namespace GCGame.Table { }
namespace AssetDataType { }
namespace GCGame { }
