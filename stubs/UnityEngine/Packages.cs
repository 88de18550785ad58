// Stand-ins for Unity packages (not their code): the post-processing volume (a type only), the 2D
// sprite resolver (keeps the category and label it is set to), and the event-system and events
// namespaces, which the game imports but does not use.
namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : Component
    {
    }
}

namespace UnityEngine.U2D.Animation
{
    public class SpriteResolver : Component
    {
        string category, label;

        public void SetCategoryAndLabel(string category, string label)
        {
            this.category = category;
            this.label = label;
        }

        public string GetCategory()
        {
            return category;
        }
    }
}

namespace UnityEngine.EventSystems
{
    class Unused
    {
    }
}

namespace UnityEngine.Events
{
    class Unused
    {
    }
}
