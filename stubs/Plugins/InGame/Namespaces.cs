// Stands in for the namespaces of plug-ins and libraries that src/ imports but takes no type from
// (Spine, DOTween, SimpleJSON, PoolManager, Unity UI, ...): empty declarations, compiled with the
// game (an empty namespace is seen only inside its own assembly), so the `using` lines compile.
namespace Spine { }
namespace DG.Tweening { }
namespace SimpleJSON { }
namespace PathologicalGames { }
namespace UnityEngine.UI { }
namespace NG { }
namespace Logic { }
namespace Zero { }
namespace Sys { }
namespace Priveza { }
namespace DataTable { }
namespace MyUINoAlloc { }
namespace JsonExSerializableClass { }
namespace NF.nimbleframework.Skill { }
namespace NF.nimbleframework.Net { }
