/*
 * Presents a turn's options as choice buttons. Each call replaces the previous buttons with new
 * ones, one for each slot, each placed under its slot object. A selection on any button is passed
 * on through onSelect.
 */
using System.Collections.Generic;
using Game.Voyage.Model;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Voyage.Components
{
    public class TurnButtons : MonoBehaviour
    {
        public List<GameObject> slots;
        public GameObject choiceButtonPrefab;
        public UnityEvent<Option> onSelect;
        
        private List<GameObject> _choiceButtons;

        public void ShowOptions(Turn turn)
        {
            DestroyChoiceButtons();
            CreateChoiceButtons(turn);
        }

        public void HideOptions()
        {
            DestroyChoiceButtons();
        }

        /// <summary>
        /// Slot i gets option i, so the turn must offer at least as many options as there are
        /// slots. The same index also tells the button which arrow to show.
        /// </summary>
        private void CreateChoiceButtons(Turn turn)
        {
            _choiceButtons = new List<GameObject>();
            for (int i = 0; i < slots.Count; i++)
            {
                GameObject slot = slots[i];
                Option option = turn.Options[i];
                GameObject button = CreateChoiceButton(option, slot.transform, i);
                _choiceButtons.Add(button);
            }
        }

        private GameObject CreateChoiceButton(Option option, Transform parent, int slot)
        {
            GameObject o = Instantiate(choiceButtonPrefab, parent);
            ChoiceButton component = o.GetComponent<ChoiceButton>();
            component.slot = slot;
            component.option = option;
            component.onSelect.AddListener(HandleSelect);
            return o;
        }

        private void DestroyChoiceButtons()
        {
            // The list is null until the first buttons are created, so hiding before any turn does
            // nothing.
            if (_choiceButtons == null)
            {
                return;
            }
            
            foreach (GameObject choiceButton in _choiceButtons)
            {
                Destroy(choiceButton);
            }
        }

        private void HandleSelect(Option option)
        {
            onSelect.Invoke(option);
        }
    }
}
