/*
 * Shows the tutorial panel under the canvas and, while it is open, raises onClose when X is
 * pressed. Hiding is left to the onClose listener, which calls HideTutorial.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Game.Voyage.Components
{
    public class TutorialManager : MonoBehaviour
    {
        public Canvas canvas;
        public GameObject tutorialPrefab;
        public UnityEvent onClose;
        
        private bool _open;
        private GameObject _tutorial;

        private void Update()
        {
            // Without this check, X during play would raise onClose again.
            if (!_open)
            {
                return;
            }
            
            if (Input.GetKeyDown(KeyCode.X))
            {
                onClose.Invoke();
            }
        }

        public void ShowTutorial()
        {
            _tutorial = Instantiate(tutorialPrefab, canvas.transform);
            _open = true;
        }

        public void HideTutorial()
        {
            Destroy(_tutorial);
            _open = false;
        }
    }
}
