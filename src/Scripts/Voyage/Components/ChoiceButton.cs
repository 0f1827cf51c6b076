/*
 * A clickable choice for one option of a turn. On start it spawns the option's prefab under the
 * lights container and picks an arrow for its slot. Hover sets the animator's Hover flag, and a
 * click raises onSelect with the option. The slot and option are set by whoever instantiates it,
 * before Start runs.
 */
using Game.Voyage.Model;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Voyage.Components
{
    [RequireComponent(typeof(Animator))] 
    public class ChoiceButton : MonoBehaviour
    {
        public int slot;
        public Option option;
        public GameObject lightsContainer;
        public SpriteRenderer arrowSpriteRenderer;
        public Sprite straightArrowSprite;
        public Sprite turnArrowSprite;
        public UnityEvent<Option> onSelect;
        
        private Animator _animator;

        private void Awake()
        {
            _animator = GetComponent<Animator>();
        }

        private void Start()
        {
            Instantiate(option.Prefab, lightsContainer.transform);
            SetArrowSprite();
        }

        /// <summary>
        /// Unity sends mouse callbacks only to objects with a collider, so the prefab needs one for
        /// clicks and hover to work.
        /// </summary>
        private void OnMouseDown()
        {
            onSelect.Invoke(option);
        }

        private void OnMouseEnter()
        {
            _animator.SetBool("Hover", true);
        }

        private void OnMouseExit()
        {
            _animator.SetBool("Hover", false);
        }
        
        /// <summary>
        /// Slot 0 gets the turn arrow mirrored to point left, slot 1 gets the straight arrow and
        /// slot 2 gets the unmirrored turn arrow. Any other slot keeps the prefab's sprite.
        /// </summary>
        private void SetArrowSprite()
        {
            switch (slot)
            {
                case 0:
                    arrowSpriteRenderer.sprite = turnArrowSprite;
                    arrowSpriteRenderer.flipX = true;
                    break;

                case 1:
                    arrowSpriteRenderer.sprite = straightArrowSprite;
                    break;

                case 2:
                    arrowSpriteRenderer.sprite = turnArrowSprite;
                    break;
            }
        }
    }
}
