// Plain stand-in for Unity's Behaviour (UnityEngine): a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    MonoBehaviour behaviour = this as MonoBehaviour;
                    if (behaviour != null && gameObject.inScene)
                    {
                        behaviour.Refresh();
                    }
                }
            }
        }
    }
}
