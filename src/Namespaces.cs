// The studio's own namespaces that files import but that hold nothing the code uses:
// declared here so that the imports resolve.
namespace TalroDor.Extensions { }
namespace TalroDor.Components { }
namespace TalroDor.Utils { }
namespace ClassExtensions { }
namespace GameEvents { }
namespace StaticConstants { }
namespace Extensions { }
namespace Assets.RogueException.Scripts.Utils { }
namespace com.daldetia { }
