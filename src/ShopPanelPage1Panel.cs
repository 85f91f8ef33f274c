using UnityEngine;

/// <summary>
/// Placeholder; every method is empty.
/// </summary>
public class ShopPanelPage1Panel : MonoBehaviour
{

        // Use this for initialization
        void Start ()
        {
        }

        // Update is called once per frame
        void Update ()
        {
	
        }

        public void initStarPanel ()
        {

        }

        public void initStarStonePanel ()
        {

        }

        public void initToolPanel ()
        {

        }

}
