// Namespaces of the generated tables and the asset-bundle library that ConfigMng names in its usings.
namespace SmartAssetBundle { }
namespace TABLE { }
namespace TABLE_RANDOM { }
namespace GCGame.Table { }
namespace AssetDataType { }
