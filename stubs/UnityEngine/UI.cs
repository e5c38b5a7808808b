//Stand-in for the Unity engine's UI namespace, which src/ names but does not use.
namespace UnityEngine.UI { }
