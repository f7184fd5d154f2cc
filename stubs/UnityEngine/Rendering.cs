// Stands in for Unity's rendering and animation components (Canvas, Renderer, MeshRenderer, Animator,
// ParticleSystem): they keep what the game sets on them; nothing is drawn or animated.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public void Play() { }
    }
}
