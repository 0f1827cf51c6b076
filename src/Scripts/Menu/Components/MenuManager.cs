/*
 * Buttons for the start menu: one loads the game scene chosen in the inspector, and the other
 * quits the application.
 */
using NaughtyAttributes;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game.Menu.Components {
    public class MenuManager : MonoBehaviour {
        [Scene] public string gameScene;

        public void HandleStartClick() {
            SceneManager.LoadScene(gameScene);
        }
        
        public void HandleQuitClick()
        {
            Application.Quit();
        }
    }
}
