// Stand-in for UnityEngine.Events, the engine's namespace that MyAdsManager imports.
namespace UnityEngine.Events;

public delegate void UnityAction();
