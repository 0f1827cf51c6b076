/*
 * Toggles the obstacle manual with the M key. Toggling on creates a fresh manual under the canvas,
 * filled for the voyage's current turn number, and toggling off destroys it.
 */
using Game.Voyage.UI;
using UnityEngine;

namespace Game.Voyage.Components
{
    public class ManualManager : MonoBehaviour
    {
        public Canvas canvas;
        public VoyageManager voyage;
        public Manual manualPrefab;
        
        private bool _open;
        private Manual _manual;

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.M))
            {
                if (_open)
                {
                    HideManual();
                }
                else
                {
                    ShowManual();
                }
                
                // Flipped after acting, so the check above reads the state from before this key
                // press.
                _open = !_open;
            }
        }

        private void ShowManual()
        {
            _manual = Instantiate(manualPrefab, canvas.transform);
            _manual.ShowHints(voyage.TurnNumber);
        }

        private void HideManual()
        {
            Destroy(_manual.gameObject);
        }
    }
}
