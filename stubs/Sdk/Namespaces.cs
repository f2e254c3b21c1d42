/*
 * Stands in for outside libraries whose namespaces the game names in `using`s without using any of
 * their types (a framework's tool namespaces, Zalsatix, the pathfinding package's JSON serializer,
 * a CSV reader, a zip library): they only need to exist.
 */
namespace Framework.UtilTools { }
namespace Framework.ManagerTools { }
namespace Zalsatix { }
namespace Pathfinding.Serialization.JsonFx { }
namespace CSVFile { }
namespace ICSharpCode.SharpZipLib.Zip.Compression { }
