using System;
using UnityEngine;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.InputHandlers;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.UI;

namespace Com.Cyvotix.FlipTheBoard.Tutorial {
	/// <summary>
	/// One tutorial step: the moves it takes, whether the board may flip, the element its hint
	/// points at (where the step's pipe must go) and the check that ends it.
	/// </summary>
	public class TutorialStep {
		public readonly IMoveValidator moveValidator;
		public readonly bool IsRotationAllowed;
		public readonly Predicate<BoardElementApplied> isHintElement;
		public readonly Func<bool> isDone;

		public TutorialStep (IMoveValidator moveValidator, bool isRotationAllowed,
		                     Predicate<BoardElementApplied> isHintElement, Func<bool> isDone) {
			this.moveValidator = moveValidator;
			IsRotationAllowed = isRotationAllowed;
			this.isHintElement = isHintElement;
			this.isDone = isDone;
		}
	}

	/// <summary>
	/// The first-play tutorial on City level 0. Enabled only while it runs, so Update checks the
	/// current step's end; CurrentStep is set before it is enabled.
	/// </summary>
	public class TutorialManager : MonoSingleton<TutorialManager> {
		public UILabel stepNameLabel;
		public UILabel stepDescriptionLabel;
		public GameObject hint;
		public UIRoot uiRoot;

		public TutorialStep CurrentStep { get; private set; }

		TutorialStep[] _steps;
		int _stepIndex;
		BubbleConnectorMouseInput _mouseInput;

		/// <summary>
		/// Called by UIManager.ShowGameUI, once the level's board is built.
		/// </summary>
		public void StartTutorialIfRequired () {
			if (UIManager.Instance.CurrentLevelPackName != LevelPackNames.City || !GameManager.Instance.IsCurrentLevelFirst
			    || PlayerPrefsStorage.IsTutoriaAlreadyCompleted ()) {
				return;
			}
			_mouseInput = FindObjectOfType<BubbleConnectorMouseInput> ();
			BoardRotator rotator = GameManager.Instance.boardParent.GetComponent<BoardRotator> ();
			_steps = new [] {
				new TutorialStep (new BeginningStepValidator (TutorialUtils.IsFirstGreenHydrant), false,
				                  TutorialUtils.IsSecondGreenHydrant, () => IsPairCountReached (1)),
				new TutorialStep (new StepFromRedToHoleValidator (), false, IsFrontHole,
				                  () => !_mouseInput.MoveBegan && FindElement (IsFrontHole).color == BubbleColors.Red),
				// No move at all: the step waits for the board to settle with its rear shown. The
				// rotator's settling flag is only refreshed the frame after release, so a settled
				// board is told by its whole rotation coefficient.
				new TutorialStep (new BeginningStepValidator (element => false), true, IsFrontHole,
				                  () => rotator.VisibleSide == BoardSides.Rear && !rotator.IsRotating
				                        && rotator.currentRotationCoef == Mathf.Round (rotator.currentRotationCoef)),
				// The red pipe goes on from wherever it now ends on the rear, never from the red hydrant.
				new TutorialStep (new BeginningStepValidator (IsRearExceptRedHydrant), false, TutorialUtils.IsSecondRedHydrant,
				                  () => IsPairCountReached (2))
			};
			hint.SetActive (true);
			ShowStep (0);
			enabled = true;
		}

		/// <summary>
		/// Ends a running tutorial for good (last step done, reload, back to the grid); does
		/// nothing when none runs.
		/// </summary>
		public void FinishTutorial () {
			if (!enabled) {
				return;
			}
			_mouseInput.MoveValidator = new GameMoveValidator ();
			PlayerPrefsStorage.MarkTutorialAsCompleted ();
			stepNameLabel.text = "";
			stepDescriptionLabel.text = "";
			hint.SetActive (false);
			enabled = false;
			Logger.D ("Tutorial finished");
		}

		void Update () {
			if (!CurrentStep.isDone ()) {
				return;
			}
			if (_stepIndex + 1 < _steps.Length) {
				ShowStep (_stepIndex + 1);
			} else {
				FinishTutorial ();
			}
		}

		void ShowStep (int index) {
			_stepIndex = index;
			CurrentStep = _steps[index];
			_mouseInput.MoveValidator = CurrentStep.moveValidator;
			stepNameLabel.text = PhrasesStorage.Instance.tutStepNames[index];
			stepDescriptionLabel.text = PhrasesStorage.Instance.tutStepDescriptions[index];
			hint.transform.localPosition = TutorialUtils.WorldToUiCameraPoint (FindElement (CurrentStep.isHintElement).gameObject, uiRoot);
			Logger.D ("Tutorial step " + (index + 1));
		}

		/// <summary>
		/// Pairs are counted only once the finger is up, so a step never changes in mid-move.
		/// </summary>
		bool IsPairCountReached (int pairCount) {
			return !_mouseInput.MoveBegan && ManagerUtils.GetNumberOfCompletePairs () >= pairCount;
		}

		static BoardElementApplied FindElement (Predicate<BoardElementApplied> match) {
			return Array.Find (GameManager.Instance.boardParent.GetComponentsInChildren<BoardElementApplied> (), match);
		}

		static bool IsFrontHole (BoardElementApplied element) {
			return element.IsHole () && TutorialUtils.IsFrontHole (element);
		}

		static bool IsRearExceptRedHydrant (BoardElementApplied element) {
			return element.side == BoardSides.Rear && !TutorialUtils.IsSecondRedHydrant (element);
		}
	}
}
