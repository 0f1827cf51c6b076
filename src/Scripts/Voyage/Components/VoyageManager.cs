/*
 * Runs the voyage. Each turn shows options on the turn buttons with a countdown. A colliding pick
 * crashes the ship and ends the game, while a safe pick steers the ship, plays the transition and
 * starts the next turn. _currentTurn is null between turns and after the game ends, which stops
 * the countdown and ignores late selections. When time runs out, a random option of the turn is
 * chosen.
 */
using System.Collections;
using System.Collections.Generic;
using Game.Voyage.Model;
using Game.Voyage.Scriptable;
using Game.Voyage.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Voyage.Components
{
    public class VoyageManager : MonoBehaviour
    {
        public float turnTime;
        public ObstacleCollection obstacles;
        public TurnButtons turnButtons;
        public Animator transition;
        public VoyageState view;
        public Ship ship;
        public UnityEvent onFinish;

        private List<Option> _options;
        private Turn _currentTurn;
        private int _turnNumber;
        private bool _timedOut;
        public int TurnNumber => _turnNumber;
        
        private void Awake()
        {
            // The pool of every obstacle and direction pair is built once and reused by every turn
            // and every replay.
            _options = new List<Option>(obstacles.GenerateOptions());
            turnButtons.onSelect.AddListener(HandleSelectOption);
        }

        private void Update()
        {
            if (_currentTurn == null || _timedOut)
            {
                return;
            }

            // Seconds left equal turn start plus turnTime minus now. For example, a start of 10, a
            // turnTime of 5 and a current time of 12.3 give 2.7.
            float remainingTime = _currentTurn.Time + turnTime - Time.time;
            if (remainingTime > 0)
            {
                view.SetRemainingTime(remainingTime);
                return;
            }

            // Set before choosing, so later frames do not pick again for this turn.
            _timedOut = true;
            Option option = _currentTurn.GetRandomOption();
            HandleSelectOption(option);
        }

        public void StartGame()
        {
            ship.Restart();
            view.gameObject.SetActive(true);
            
            _turnNumber = 1;
            view.SetTurnNumber(_turnNumber);
            StartNewTurn();
        }
        
        /// <summary>
        /// The new turn's timer starts after the half-second wait, so the transition does not use
        /// up any of the turn's time.
        /// </summary>
        private IEnumerator NextTurn()
        {
            transition.SetTrigger("Transition");
            yield return new WaitForSeconds(0.5f);
            
            _turnNumber++;
            view.SetTurnNumber(_turnNumber);
            StartNewTurn();
        }

        private void FinishGame()
        {
            _currentTurn = null;
            view.gameObject.SetActive(false);
            turnButtons.HideOptions();
            onFinish.Invoke();
        }
        
        private void StartNewTurn()
        {
            _timedOut = false;
            _currentTurn = new Turn(_turnNumber, Time.time);
            
            _currentTurn.PickRandomOptions(_options);
            turnButtons.ShowOptions(_currentTurn);
        }
        
        private void HandleSelectOption(Option option)
        {
            if (_currentTurn == null)
            {
                return;
            }

            if (option.WillCollide)
            {
                ship.Crash();
                FinishGame();
                return;
            }

            // TurnShip reads _currentTurn, so it must run before the turn is cleared.
            TurnShip(option);
            _currentTurn = null;
            StartCoroutine(NextTurn());
        }

        private void TurnShip(Option option)
        {
            // An option's position in the turn matches the button slot it was shown in: 0 is left,
            // 1 is straight and 2 is right.
            switch (_currentTurn.Options.IndexOf(option))
            {
                case 0:
                    ship.TurnLeft();
                    break;

                case 1:
                    ship.GoStraight();
                    break;

                case 2:
                    ship.TurnRight();
                    break;
            }
        }
    }
}
