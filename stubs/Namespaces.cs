// Namespaces that the game's files import but use nothing from (the input, framework and pool
// plug-ins and Unity's scene manager): declared empty so that those imports resolve.
namespace Rewired { }
namespace Rewired.ComponentControls { }
namespace Framework { }
namespace MarchingBytes { }
namespace ZP { }
namespace UnityEngine.SceneManagement { }
