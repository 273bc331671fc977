// Stand-in for the Standard Assets' first-person controller: the player's walking and mouse look are
// that controller's and are not rebuilt. The example program moves the player while it is enabled.
namespace UnityStandardAssets.Characters.FirstPerson
{
    public class MouseLook
    {
        public float XSensitivity = 2f;

        public override string ToString()
        {
            return "XSensitivity " + XSensitivity;
        }
    }

    public class FirstPersonController : UnityEngine.MonoBehaviour
    {
        public MouseLook m_MouseLook = new MouseLook();
    }
}
