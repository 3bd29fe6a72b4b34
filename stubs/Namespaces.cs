// Stand-in namespaces: src/ names them in a using line and uses none of their types; each empty
// declaration is compiled into src/ so that the line stands.
namespace UnityEngine.UI { }
namespace Boo.Lang.Runtime { }
