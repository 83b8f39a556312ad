/*
 * Turns mouse or touch input into actions on the player's hand of cards: tapping or swiping over
 * cards to select or deselect them, flicking to extend or retract columns or to move the chosen
 * cards into a new column, and dragging the chosen cards into a column. The hand has two layouts:
 * vertical columns in VerticalCardsLayout, with one extend flag per column in columnExtends kept
 * at matching indices, and a 14 by 8 matrix grid in which 0 marks an empty slot. Input handling
 * changes ChosenCards and the layouts and sets ShouldEvolve. Update then calls Evolve once at the
 * end of the frame. Evolve drops cards that are no longer in MyPokers, lays the cards out, copies
 * the vertical layout into a static list that TryLoadCardLayout reads, may send the layout, and
 * updates the selection state on the game panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Communication;
using Assets.Scripts.Communication.UpperPart;
using Evterel.Math;
using UnityEngine;
public class MagicianCardLayout : CardLayout {
	/// <summary>
	/// Set by MatrixLipai and VerticalityLipai. It selects which layout CurVisualCardsLayout
	/// returns, which formula GetCardPos uses, and whether drag, tap and scroll handling in Update
	/// applies.
	/// </summary>
	private CardLayout.LayoutTypeEnum _layoutType;
	public bool singleSelect;
	public GameObject MatrixPad;
	public Camera myCamera;
	/// <summary>
	/// Indexed [column][slot]. _LocalMatrixLipai rebuilds it as 14 columns of 8 zeros. Remove
	/// writes 0 into a slot instead of shrinking the list, so slot positions stay fixed.
	/// </summary>
	public List<List<byte>> matrixCardsLayout = new List<List<byte>> ();
	/// <summary>
	/// Parallel to VerticalCardsLayout: each path that adds, inserts or removes a column does the
	/// same here, because ExtendColumn, GetCardPos and SaveLayout index both lists with the same
	/// column index.
	/// </summary>
	public List<bool> columnExtends = new List<bool> ();
	/// <summary>
	/// Divided by the column count in PrepareParameters to get the horizontal spacing dx.
	/// </summary>
	public float maxWidth = 700;
	public float horiOffset = 50;
	/// <summary>
	/// Vertical step between stacked cards in an extended column; the matrix layout also uses it
	/// per pair of slots.
	/// </summary>
	public float extenddy = 50;
	/// <summary>
	/// Vertical step between stacked cards in a retracted column.
	/// </summary>
	public float retractdy = 25;

	/// <summary>
	/// True from a press that hit a card until the release, so Update can tell press, hold and
	/// release apart.
	/// </summary>
	private bool isTouchDownLastFrame = false;
	/// <summary>
	/// Set when a tap auto-selected a whole column, so that a following tap on one of its cards can
	/// narrow the selection to that card.
	/// </summary>
	private bool isJustAutoExtended = false;
	private bool isClickCardTop = false;
	/// <summary>
	/// The card hit at the start of the press; ShowDragMask lines the mask up with its x position.
	/// </summary>
	private CardIcon firstTouchedCard;

	/// <summary>
	/// startPos is where the press began and lastPos is the previous frame's position, both in the
	/// 640-high reference units.
	/// </summary>
	private Vector2 startPos;
	private Vector2 lastPos;
	private bool mightBeDrag = true;
	/// <summary>
	/// Decided at press time: true when the first card was not chosen, so the whole gesture adds
	/// cards; otherwise it removes them.
	/// </summary>
	private bool isSelecting = true;
	/// <summary>
	/// Cards touched during the current press, in order and without repeats; the first entry is the
	/// pressed card.
	/// </summary>
	private List<CardIcon> justPassedCards = new List<CardIcon> ();
	private bool isDragging = false;
	public bool ShouldEvolve = false;
	/// <summary>
	/// Speed in reference units per second above which a movement counts as part of a flick stroke.
	/// </summary>
	private const float crtFlickV = 40000;
	/// <summary>
	/// Distance against which moves from startPos and testFlickStartPos are compared.
	/// </summary>
	private const float crtFlickLen = -10;
	/// <summary>
	/// Half-width in degrees of the cone around each of the four axis directions that counts as a
	/// flick in that direction.
	/// </summary>
	public float crtFlickAng = 15;
	/// <summary>
	/// Static, so every instance shares one value.
	/// </summary>
	public static bool SingleSelectMode = false;
	/// <summary>
	/// Snapshot written by SaveLayout and consumed by LoadLayout. Null means there is nothing to
	/// restore.
	/// </summary>
	private List<List<byte>> savedCardsLayout;
	private List<bool> savedColumnExtends;
	public GameObject dragModeMask;
	public TweenPosition maskTweenPos;
	/// <summary>
	/// True while a drag has rearranged the columns; on release the selection is cleared and every
	/// column retracted.
	/// </summary>
	private bool isNewLayout = false;
	private bool mightBeFlick = false;
	/// <summary>
	/// Direction latched by the first classified fast stroke of the current press, or zero if none
	/// yet.
	/// </summary>
	private IntVector2 flickDir = IntVector2.zero;
	private bool hasFlick = false;
	private bool isTestingFlick = false;
	private Vector2 testFlickStartPos;

	/// <summary>
	/// Static, so it outlives this component. Evolve overwrites it with copies of the columns, and
	/// TryLoadCardLayout restores from it.
	/// </summary>
	public static readonly List<List<byte>> _savedCardLayout = new List<List<byte>> ();

	public CardLayout.LayoutTypeEnum LayoutType { get { return _layoutType; } }

	/// <summary>
	/// Vertical columns unless the matrix layout is active; the base layout code reads this to
	/// place cards.
	/// </summary>
	protected override List<List<byte>> CurVisualCardsLayout {
		get {
			if (_layoutType == CardLayout.LayoutTypeEnum.Matrix) {
				return matrixCardsLayout;
			} else {
				return VerticalCardsLayout;
			}
		}
	}

	protected void Awake() {
		myCamera = MainRoot.Instance.MyCamera;
	}

	/// <summary>
	/// Runs once per frame: reads the pointer, handles press, release or hold, applies scroll, then
	/// calls Evolve at most once if any step set ShouldEvolve.
	/// </summary>
	void Update() {
		// input position
		Vector2 pos = Input.mousePosition;
		// The first touch overrides the mouse position when a touch is present.
		if (Input.touchCount > 0) {
			pos = Input.touches [0].position;
		}
		// Scales pixels so that the screen height maps to 640 units. startPos, lastPos and flick
		// speeds use these units, while raycasts use the raw pixel position.
		Vector2 touPos = pos * 640 / Screen.height;
		// input position end
		// touch start
		if (!isTouchDownLastFrame && Input.GetKeyDown (KeyCode.Mouse0)) {
			Ray ray = myCamera.camera.ScreenPointToRay (pos);
			firstTouchedCard = null;
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 100, 1 << 10)) {
				firstTouchedCard = hit.collider.GetComponent<CardIcon> ();
			}
			if (firstTouchedCard) {
				isClickCardTop = true;
				mightBeDrag = false;
				isDragging = false;
				mightBeFlick = true;
				hasFlick = false;
				flickDir = IntVector2.zero;
				isTestingFlick = false;
				isTouchDownLastFrame = true;
				startPos = touPos;
				justPassedCards.Clear ();
				justPassedCards.Add (firstTouchedCard);
				// Must run after justPassedCards is reset, because later steps apply isSelecting
				// to each card in it.
				isSelecting = !ChosenCards.Contains (firstTouchedCard.poker.pokerID);
			}
		} else if (isTouchDownLastFrame && !Input.GetKey (KeyCode.Mouse0)) { // touch release
			isTouchDownLastFrame = false;
			if (!isDragging) {
				// If the flick is still possible, its direction picks the action: up extends all
				// columns, down retracts them, left moves the chosen cards into a new first column
				// and right into a new last column. A stroke with no direction falls back to
				// applying the swipe as selection.
				if (mightBeFlick) { // processing flicks
					if (flickDir == IntVector2.up) {
						ExtendAll ();
					} else if (flickDir == -IntVector2.up) {
						RetractAll ();
					} else if (flickDir == -IntVector2.right) {
						Debug.LogWarning ("Is Flick dir=" + flickDir);
						if (ChosenCards.Count > 0) {
							Lichengyilie (0);
							ShouldEvolve = true;
						}
					} else if (flickDir == IntVector2.right) {
						Debug.LogWarning ("Is Flick dir=" + flickDir);
						if (ChosenCards.Count > 0) {
							Lichengyilie (-1);
							ShouldEvolve = true;
						}
					} else {
						_NotFlickNow ();
					}
					// Still true here only when a flick was consumed, which ends any pending
					// narrowing of an auto-selected column.
					if (mightBeFlick) {
						isJustAutoExtended = false;
					}
				} //Processing flicks over.
				if (!mightBeFlick) { // logics if no flick
					if (isSelecting && _layoutType == CardLayout.LayoutTypeEnum.Vertical) {
						// A single tap on a card in a retracted column holding more than one card
						// selects the whole column. For example, tapping one card of a retracted
						// 3-card column selects all 3 and sets isJustAutoExtended.
						if (justPassedCards.Count == 1 && (!SingleSelectMode || !isClickCardTop)) {
							IntVector2 ij2 = GetIJByPokerID (justPassedCards [0].poker.pokerID);
							int ind = ij2.i;
							if (!columnExtends [ind] && VerticalCardsLayout [ind].Count > 1) { // Select all cards in a column & extend it.
								for (int i = 0; i < VerticalCardsLayout[ind].Count; ++i) {
									Select (new byte[]{ VerticalCardsLayout [ind] [i] });
								}
								isJustAutoExtended = true;
							}
						} else {
							// A swipe, or a tap in single-select mode, selects exactly the cards
							// passed over.
							foreach (CardIcon card in justPassedCards) {
								IntVector2 ij = GetIJByPokerID (card.poker.pokerID);
								Select (new byte[]{ VerticalCardsLayout [ij.i] [ij.j] });
							}
							isJustAutoExtended = false;
						}
						// Each touched card's column is extended so the selection can be seen.
						foreach(CardIcon card in justPassedCards) {
							IntVector2 ij=GetIJByPokerID (card.poker.pokerID);
							ExtendColumn (ij.i);
						}
					} else if (!isSelecting && _layoutType == CardLayout.LayoutTypeEnum.Vertical) {
						// Check if to cancel the operation done during this action.
						// If the card is only 1 Card and is already selected.
						bool isCandidateSelected = false;
						// A tap on a card of a column that was just auto-selected keeps only that
						// card chosen.
						if (justPassedCards.Count == 1) {
							IntVector2 ij = GetIJByPokerID (justPassedCards [0].poker.pokerID);
							int ind = ij.i;
							if (columnExtends [ind] && isJustAutoExtended && VerticalCardsLayout [ind].Count > 1) {
								isCandidateSelected = true;
								// cancel selecting all the cards in the column
								for (int i = 0; i < VerticalCardsLayout[ind].Count; ++i) {
									if (ChosenCards.Contains (VerticalCardsLayout [ind] [i])
										&& VerticalCardsLayout [ind] [i] != justPassedCards [0].poker.pokerID) {
										Deselect (GetCardByPokerID (VerticalCardsLayout [ind] [i]));
									}
								}
								// Select only the card.
								Select (new byte[]{ justPassedCards [0].poker.pokerID });

							}
							isJustAutoExtended = false;
						}
						if (!isCandidateSelected) {
							List<int> colInds = new List<int> ();
							foreach (CardIcon card in justPassedCards) {
								IntVector2 ij = GetIJByPokerID (card.poker.pokerID);
								int ind = ij.i;
								if (!colInds.Contains (ind)) {
									colInds.Add (ind);
								}
							}
						}
					} else {
						// The matrix layout has no tap behaviour beyond the selection already
						// applied.
						isJustAutoExtended = false;
					}
				} // logics if no flick end
				ShouldEvolve = true;
			} else {
				// isDragging==true
				isJustAutoExtended = false;
				isDragging = false;
				HideDragMask ();
				if (isNewLayout) {
					DeselectAndRetractAll ();
				}
				ShouldEvolve = true;
			}
		} else if (isTouchDownLastFrame && Input.GetKey (KeyCode.Mouse0)) {
			// touching
			if (!isDragging) {
				// Check if any card is dragged over.
				Vector2 oriTouPos = lastPos * Screen.height / 640;
				List<Vector2> poss = new List<Vector2> (){ pos };
				int subDivide = Mathf.FloorToInt ((oriTouPos - pos).magnitude / 10);
				for(int i=subDivide;i>=0;--i) {
					poss.Add (Vector2.Lerp (pos, oriTouPos, 1.0f * i / (subDivide + 1)));
				}
				foreach (Ray ray in poss.Select(pos2=>myCamera.camera.ScreenPointToRay (pos2))) {
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit, 100, 1 << 10)) {
						CardIcon card = hit.collider.GetComponent<CardIcon> ();
						if (card && !justPassedCards.Contains (card)) {
							justPassedCards.Add (card);
							// While a flick is still possible, passed cards are only recorded;
							// _NotFlickNow applies them if the flick is abandoned.
							if (!mightBeFlick) {
								if (isSelecting) {
									if (!ChosenCards.Contains (card.poker.pokerID)) {
										ChosenCards.Add (card.poker.pokerID);
									}
								} else {
									ChosenCards.Remove (card.poker.pokerID);
								}
								ShouldEvolve = true;
							}
						}
					}
				}

				// Check if stop turning to drag state.
				if (mightBeDrag) {
					Vector2 dif = touPos - startPos;
					if (dif.magnitude > crtFlickLen) {
						mightBeDrag = false;
					}
				}

				// Check if no longer flick.
				if (mightBeFlick) {
					// Speed comes from this frame's displacement divided by the frame time, in
					// reference units per second.
					Vector2 disp = touPos - lastPos;
					Vector2 vel = disp / Time.deltaTime;
					if (!CheckMightBeFlick (touPos, vel)) {
						_NotFlickNow ();
						ShouldEvolve = true;
					}
				}
				// end of determine if no longer flick
			} else if (_layoutType == CardLayout.LayoutTypeEnum.Vertical) {
				// Dragging down below the layout origin, or above 320 reference units, restores
				// the saved layout. Anywhere else, the chosen cards form a column at the nearest
				// column position.
				Vector2 localTouPos = transform.InverseTransformPoint (myCamera.ScreenToWorldPoint (pos));
				// Put cards back to screen if pull them down.
				if (localTouPos.y < 0 || 320 < touPos.y) {
					LoadLayout ();
					ShouldEvolve = true;
					isNewLayout = false;
					HideDragMask ();
				} else {
					PreDrag ();
					DragInto (GetTargetColumn (localTouPos));
					ShouldEvolve = true;
					isNewLayout = true;
					ShowDragMask ();
				}
			}
		}
		if (_layoutType == CardLayout.LayoutTypeEnum.Vertical) {
			ScrollInteract (pos);
		}
		if (ShouldEvolve) {
			ShouldEvolve = false;
			Evolve ();
		}
		// Stored in reference units and read next frame for both the speed and the ray sampling.
		lastPos = touPos;
	}

	/// <summary>
	/// Deep-copies each column so later edits to VerticalCardsLayout do not change the snapshot. It
	/// reads columnExtends at the same indices, so both lists must be the same length.
	/// </summary>
	private void SaveLayout() {
		Debug.LogWarning ("SaveLayout @" + Time.time);
		savedCardsLayout = new List<List<byte>> ();
		savedColumnExtends = new List<bool> ();
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			savedCardsLayout.Add (new List<byte> (VerticalCardsLayout [i]));
			savedColumnExtends.Add (columnExtends [i]);
		}
	}

	/// <summary>
	/// Restores the snapshot once and then clears it, so a second call does nothing until
	/// SaveLayout runs again.
	/// </summary>
	private void LoadLayout() {
		if (savedCardsLayout == null || savedColumnExtends == null)
			return;
		Debug.LogWarning ("LoadLayout @" + Time.time);
		VerticalCardsLayout.Clear ();
		columnExtends.Clear ();
		for (int i = 0; i < savedCardsLayout.Count; ++i) {
			VerticalCardsLayout.Add (new List<byte> (savedCardsLayout [i]));
			columnExtends.Add (savedColumnExtends [i]);
		}
		savedCardsLayout = null;
		savedColumnExtends = null;
	}

	/// <summary>
	/// Takes the chosen cards out of their columns, drops empty columns and appends one empty
	/// extended column.
	/// </summary>
	private void PreDrag() {
		_HideChosenCardsInLayout ();
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			if (VerticalCardsLayout [i] == null || VerticalCardsLayout [i].Count <= 0) {
				VerticalCardsLayout.RemoveAt (i);
				columnExtends.RemoveAt (i);
			}
		}
		VerticalCardsLayout.Add (new List<byte> (){});
		columnExtends.Add (true);
	}

	/// <summary>
	/// Sorts the chosen cards, lifts them out of their columns and inserts them as one new extended
	/// column at p. A negative p counts from the end: with 4 columns, p = -1 becomes 4, which
	/// appends.
	/// </summary>
	private void DragInto(int p) {
		ChosenCards.Sort (new SortByNumSuitWithHost (HostNum));
		_HideChosenCardsInLayout ();
		if (p < 0) {
			p = VerticalCardsLayout.Count + 1 + p;
		}
		VerticalCardsLayout.Insert (p, new List<byte> (ChosenCards));
		columnExtends.Insert (p, true);
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			if (VerticalCardsLayout [i] == null || VerticalCardsLayout [i].Count <= 0) {
				VerticalCardsLayout.RemoveAt (i);
				columnExtends.RemoveAt (i);
			}
		}
	}

	/// <summary>
	/// Returns the column whose bottom card's x is closest to the touch. With no columns it returns
	/// 0.
	/// </summary>
	private int GetTargetColumn(Vector2 localTouPos) {
		int ind = 0;
		float diff = int.MaxValue;
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			float thisDiff = Mathf.Abs (GetCardPos (i, 0).x - localTouPos.x);
			if (thisDiff < diff) {
				ind = i;
				diff = thisDiff;
			}
		}
		return ind;
	}

	/// <summary>
	/// Moves the mask only along x, to the first touched card's x, keeping its other coordinates.
	/// </summary>
	private void ShowDragMask() {
		dragModeMask.transform.localPosition 
			= VectorHelper.SetV3X (
				dragModeMask.transform.localPosition, 
				firstTouchedCard.transform.localPosition.x
			);
		if (!dragModeMask.activeSelf) {
			dragModeMask.SetActive (true);
		}
	}

	private void HideDragMask() {
		if(dragModeMask && dragModeMask.activeSelf) {
			dragModeMask.SetActive (false);
		}
	}

	/// <summary>
	/// Called each held frame while a flick is still possible; returning false ends flick
	/// candidacy. Fast frames start or continue a test stroke from testFlickStartPos, and a slow
	/// frame ends the stroke and compares its length against crtFlickLen.
	/// </summary>
	bool CheckMightBeFlick(Vector2 touPos, Vector2 vel) {
		if (!isTestingFlick) {
			if (vel.magnitude > crtFlickV) {
				isTestingFlick = true;
				testFlickStartPos = touPos;
			} else if (!hasFlick) {
				Vector2 dif = touPos - startPos;
				if (dif.magnitude > crtFlickLen) {
					return false;
				}
			}
		} else {
			if (vel.magnitude <= crtFlickV) {
				isTestingFlick = false;
				// On way out.
				if ((touPos - testFlickStartPos).magnitude > crtFlickLen) {
					if (hasFlick) {
						return false;
					}
				} else {
					// Else:认为是个真正的滑动尝试
				}
			} else {
				// The velocity angle in degrees is matched to the axis it lies within crtFlickAng
				// of. With 15 degrees, an angle of 100 is 10 from 90 and counts as up.
				float anga = Mathf.Atan2 (vel.y, vel.x)*Mathf.Rad2Deg;
				IntVector2 curFlickDir = IntVector2.zero;
				if (Mathf.Abs (Mathf.DeltaAngle (anga, 90)) < crtFlickAng) {
					curFlickDir = IntVector2.up;
					if (!_CheckLocalFlick (curFlickDir, touPos)) {
						return false;
					}
				} else if (Mathf.Abs (Mathf.DeltaAngle (anga, -90)) < crtFlickAng) {
					curFlickDir = -IntVector2.up;
					if (!_CheckLocalFlick (curFlickDir, touPos)) {
						return false;
					}
				} else if (Mathf.Abs (Mathf.DeltaAngle (anga, 0)) < crtFlickAng) {
					curFlickDir = IntVector2.right;
					if (!_CheckLocalFlick (curFlickDir, touPos)) {
						return false;
					}
				} else if (Mathf.Abs (Mathf.DeltaAngle (anga, 180)) < crtFlickAng) {
					curFlickDir = -IntVector2.right;
					if (!_CheckLocalFlick (curFlickDir, touPos)) {
						return false;
					}
				} else { // Not in a good flick dir.
					isTestingFlick = false;
					// On way out
					if ((touPos - testFlickStartPos).magnitude > crtFlickLen) {
						if (hasFlick) {
							Debug.LogWarning ("Here not flick~不上不下，来了第二次flickC");
							return false;
						}
					} else {
						// Else:认为是个真正的滑动尝试
					}
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Latches the first classified direction into flickDir. A later stroke in a different
	/// direction ends the current test and is checked like a slow frame.
	/// </summary>
	private bool _CheckLocalFlick(IntVector2 curFlickDir, Vector2 touPos)
	{
		if (flickDir == IntVector2.zero) {
			flickDir = curFlickDir;
		} else if (curFlickDir != flickDir) { // 转向
			isTestingFlick = false;
			// On way out
			if ((touPos - testFlickStartPos).magnitude > crtFlickLen) {
				if (hasFlick) {
					Debug.LogWarning ("Here not flick~转向截止，来了第二次flick");
					return false;
				}
			} else {
				// Else:认为是个真正的滑动尝试
			}
		}
		return true;
	}

	/// <summary>
	/// Gives up on the flick and applies the recorded swipe as ordinary selection or deselection,
	/// depending on isSelecting.
	/// </summary>
	private void _NotFlickNow() {
		mightBeFlick = false;
		hasFlick = false;
		foreach (CardIcon card in justPassedCards) {
			if (isSelecting) {
				if (!ChosenCards.Contains (card.poker.pokerID)) {
					ChosenCards.Add (card.poker.pokerID);
				}
			} else {
				ChosenCards.Remove (card.poker.pokerID);
			}
		}
	}

	/// <summary>
	/// Ignores wheel values within 0.05 of zero. Scrolling up extends every column and scrolling
	/// down retracts them all.
	/// </summary>
	private void ScrollInteract(Vector2 oriTouPos) {
		float scroll = Input.GetAxis ("Mouse ScrollWheel");
		if (columnExtends.Count == 0 || Mathf.Abs (scroll) <= 0.05f) {
			return;
		}
		if (scroll > 0) {
			for (int i = 0; i < columnExtends.Count; ++i) {
				ExtendColumn (i);
			}
		} else {
			RetractAll ();
		}
		ShouldEvolve = true;
	}

	public override void Evolve() {
		// Uses a 0.2 tween time by default.
		Evolve (0.2f);
	}

	public override void Evolve(float tweenTime) {
		int ind = 0;
		List<byte> cardsToRemove = new List<byte> ();
		// The index only advances when nothing is removed, so each card is checked once even after
		// RemoveAt shifts the list.
		while (ind < cards.Count) { // If a card does not exist in my poker data, remove it from display.
			if (!MyPokers.Contains (cards [ind].poker)) {
				Debug.LogError ("遇到一张不该存在的牌pokerID=" + cards [ind].poker.pokerID 
					+ ",将它销毁name:" + cards [ind].name);
				cardsToRemove.Add (cards [ind].poker.pokerID);
				GameUI.Instance.CardsRecyclePool.RecycleCard (cards [ind]);
				cards.RemoveAt (ind);
			} else {
				++ind;
			}
		}
		// Clears the removed IDs from both layouts and from ChosenCards before the base class
		// places the remaining cards.
		Remove (cardsToRemove); // Remove it from VerticalCardsLayout and matrixCardsLayout.
		// Evolve as a usual CardLayout.
		base.Evolve (tweenTime);
		// Marks each chosen card with the current drag state.
		foreach (CardIcon card in ChosenCards.Select(p=>GetCardByPokerID(p))) {
			if (card) {
				card.IsDragged = isDragging;
			} else {
				Debug.LogError ("不该回避的问题，看看哪里删牌的时候忘记从ChosenCards里删除了");
			}
		}
		// To store the layout into local static variable for the optimize of next game.
		_savedCardLayout.Clear ();
		foreach (var col in VerticalCardsLayout) {
			_savedCardLayout.Add (new List<byte> (col));
		}
		if (ShouldSendLayout) {
			SendLayout ();
		}
		// Tells the game panel whether any card is selected after every change.
		if (ChosenCards.Count > 0) {
			FirstPersonGamePanel.Instance.SelectedSomeCards ();
		} else {
			FirstPersonGamePanel.Instance.SelectedNoCard ();
		}
	}

	/// <summary>
	/// c is the number of visible columns. The tiny added term keeps an empty layout from dividing
	/// by zero. dx is clamped, so 10 columns give 70, clamped to 63, and 25 columns give 28, raised
	/// to 35.
	/// </summary>
	protected override void PrepareParameters () {
		c = CurVisualCardsLayout.Count;
		dx = Mathf.Clamp (maxWidth / (c + 0.00001f), 35, 63);
	}

	/// <summary>
	/// Columns are centred on x = 0: with c = 3 and dx = 63, columns 0, 1 and 2 sit at -63, 0 and
	/// 63. A column index without an extend flag is placed as retracted.
	/// </summary>
	protected override Vector3 GetCardPos (int i, int j) {
		switch (_layoutType) {
			case CardLayout.LayoutTypeEnum.Vertical:
				switch (figID) {
				case 0:
					bool extend = 0 <= i && i < columnExtends.Count && columnExtends [i];
					return new Vector3 (
						(i - (c - 1) * 0.5f) * dx,
						j * (extend ? extenddy : retractdy) + halfCardHeight, 
						0
					);
				default:
					Debug.LogError ("暂不支持0以外的fig作为手牌!");
					return Vector3.zero;
				}
			case CardLayout.LayoutTypeEnum.Matrix:
				switch (figID) {
				case 0:
					// Matrix slots come in pairs that share a row, since j / 2 is integer
					// division. An even slot whose odd partner holds a card is lowered by 20 so
					// both cards stay visible.
					float thisExtend = j % 2 == 1 ? 
						0 :
						(j + 1 < matrixCardsLayout [i].Count && matrixCardsLayout [i] [j + 1] > 0 ? 20 : 0);
					return new Vector3 (
						(i - (c - 1) * 0.5f) * dx,
						j / 2 * extenddy + halfCardHeight - thisExtend + 20, 
						0					
					);
				default:
					Debug.LogError ("暂不支持0以外的fig作为手牌!");
					return Vector3.zero;
				}
			default:
					return Vector3.zero;
		}
	}

	/// <summary>
	/// True only when both client flags are set; Evolve sends the layout only then.
	/// </summary>
	private static bool ShouldSendLayout { 
		get { 
			return Assets.Scripts.ClientInfoHolder.IsEnterprise && CommonData.IsPlayer;
		}
	}

	/// <summary>
	/// Zeroes matching matrix slots, removes matching IDs from the columns, drops emptied columns
	/// together with their extend flags, and unchooses the removed IDs.
	/// </summary>
	public void Remove (List<byte> pokerIDs) {
		foreach (var col in matrixCardsLayout) {
			for (int i = 0; i < col.Count; ++i) {
				if (pokerIDs.Contains (col [i])) {
					col [i] = 0;
				}
			}
		}
		foreach (var col in VerticalCardsLayout) {
			col.RemoveAll (pokerIDs.Contains);
		}
		int ind = 0;
		while (ind < VerticalCardsLayout.Count) {
			if (VerticalCardsLayout [ind] == null || VerticalCardsLayout [ind].Count <= 0) {
				VerticalCardsLayout.RemoveAt (ind);
				columnExtends.RemoveAt (ind);
			} else {
				++ind;
			}
		}
		ChosenCards.RemoveAll (pokerIDs.Contains);
	}

	public void Remove (params byte[] pokerIDs) {
		Remove (new List<byte> (pokerIDs));
	}

	/// <summary>
	/// Adds the card unless it is already listed, cancels any drag rearrangement, then rebuilds
	/// both layouts. LipaiAsDefault also clears the selection.
	/// </summary>
	public void Insert (CardIcon curCard) {
		if (!cards.Contains (curCard)) {
			cards.Add (curCard);
		} else {
			Debug.LogError ("已经有这个card了怎么还插入到cards");
		}
		curCard.Refresh (CardIcon.CardType.Horizontal, 1);
		if (isDragging && savedCardsLayout != null) {
			LoadLayout ();
			ShouldEvolve = true;
			isNewLayout = false;
			HideDragMask ();
		}
		LipaiAsDefault ();
		_LocalMatrixLipai ();
	}

	private PokerNumType HostNum { get { return (PokerNumType)CommonData.HostNum; } }

	public List<Poker> MyPokers { get { return GuandanData.MyPokers; } }

	/// <summary>
	/// Restores the saved columns only if every card in hand appears in them. IDs not in hand are
	/// pruned and empty columns dropped, and the same list objects are then added as the live
	/// columns with every column retracted.
	/// </summary>
	public bool TryLoadCardLayout () {
		bool canLoad = MyPokers.All (myPoker => _savedCardLayout.Any (
			col => col.Contains (myPoker.pokerID)
		));
		if (!canLoad)
			return false;
		var myPokerIDs = MyPokers.Select (x => x.pokerID);
		foreach (var col in _savedCardLayout) {
			col.RemoveAll (x => !myPokerIDs.Contains (x));
		}
		_savedCardLayout.RemoveAll (col => col.Count == 0);
		VerticalCardsLayout.Clear ();
		foreach (var col in _savedCardLayout) {
			VerticalCardsLayout.Add (col);
		}
		columnExtends.Clear ();
		for (int i = 0; i < VerticalCardsLayout.Count; i++) {
			columnExtends.Add (false);
		}
		return true;
	}

	/// <summary>
	/// Groups the hand into columns by GetColumnIndexWhenGameBegin, padding with empty columns as
	/// needed, then drops the empty ones. Each column is sorted by ID modulo 54, so IDs 54 apart
	/// compare as equal.
	/// </summary>
	public void LipaiAsDefault() {
		VerticalCardsLayout.Clear ();
		foreach (Poker poker in MyPokers) {
			int ind = GetColumnIndexWhenGameBegin (poker.NumType, HostNum);
			while (VerticalCardsLayout.Count < ind + 1) {
				VerticalCardsLayout.Add (new List<byte> () {});
			}
			VerticalCardsLayout [ind].Add (poker.pokerID);
		}
		VerticalCardsLayout.RemoveAll (col => col == null || !(col.Count > 0));
		columnExtends.Clear ();
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			columnExtends.Add (false);
		}
		foreach (var col in VerticalCardsLayout) {
			col.Sort(delegate(byte x, byte y) {
				return (x % 54).CompareTo(y % 54);
			});
		}
		DeselectAndRetractAll ();
	}

	/// <summary>
	/// PD maps to 0, PX to 1 and the host rank to 2. Other ranks map to 17 minus the enum value if
	/// above the host and 16 minus it if below, so higher ranks land in lower columns.
	/// </summary>
	public static int GetColumnIndexWhenGameBegin(PokerNumType numT, PokerNumType hostNum) {
		if (numT == PokerNumType.PD)
			return 0;
		if (numT == PokerNumType.PX)
			return 1;
		if (numT == hostNum)
			return 2;
		if (numT > hostNum)
			return 17 - (int)numT;
		if (numT < hostNum)
			return 16 - (int)numT;
		Debug.LogError ("numT=" + numT + " host=" + hostNum + " will return -1");
		return -1;
	}

	/// <summary>
	/// Column 0 for jokers, otherwise 15 minus the rank value. For non-jokers the slot is 2 × ((id
	/// - 1) mod 54 / 13) + (id - 1) / 54, so IDs 15 and 69 map to slots 2 and 3. For jokers, IDs
	/// 53, 54, 107 and 108 map to slots 0, 4, 2 and 6.
	/// </summary>
	private IntVector2 GetIJInMatrix(byte pokerID) {
		IntVector2 ij = IntVector2.zero;
		Poker poker = new Poker (pokerID);
		if (poker.IsJoker) {
			ij.i = 0;
		} else {
			ij.i = 15 - (int)poker.NumType;
		}
		byte pID = (byte)(pokerID - 1);
		if (poker.IsJoker) {
			ij.j = (pID % 54 - 52) * 4 + pID / 54 * 2;
		} else {
			ij.j = (pID % 54 / 13) * 2 + (pID / 54);
		}
		return ij;
	}

	/// <summary>
	/// Uses the same negative-index rule as DragInto, but does not add an extend flag, so all flags
	/// are rebuilt as retracted after empty columns are dropped.
	/// </summary>
	public void Lichengyilie(int p) {
		ChosenCards.Sort (new SortByNumSuitWithHost (HostNum));
		_HideChosenCardsInLayout ();
		if (p < 0) {
			VerticalCardsLayout.Insert (VerticalCardsLayout.Count + 1 + p, new List<byte> (ChosenCards));
		} else {
			VerticalCardsLayout.Insert (p, new List<byte> (ChosenCards));
		}
		DeselectAndRetractAll ();
		VerticalCardsLayout.RemoveAll (col => col == null || !(col.Count > 0));
		columnExtends.Clear ();
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			columnExtends.Add (false);
		}
	}

	public void MatrixLipai() {
		_layoutType = CardLayout.LayoutTypeEnum.Matrix;
		MatrixPad.SetActive (true);
		_LocalMatrixLipai ();
	}

	/// <summary>
	/// Needs an up-to-date MyPokers. It ends with PrepareParameters so that c and dx match the 14
	/// matrix columns.
	/// </summary>
	private void _LocalMatrixLipai() {
		matrixCardsLayout.Clear ();
		for (int i = 0; i < 14; ++i) {
			matrixCardsLayout.Add (new List<byte> ());
			for (int j = 0; j < 8; ++j) {
				matrixCardsLayout [i].Add (0);
			}
		}
		foreach (Poker poker in MyPokers) {
			IntVector2 ij = GetIJInMatrix (poker.pokerID);
			matrixCardsLayout [ij.i] [ij.j] = poker.pokerID;
		}
		PrepareParameters ();
	}

	public void VerticalityLipai () {
		_layoutType = CardLayout.LayoutTypeEnum.Vertical;
		MatrixPad.SetActive (false);
	} 

	/// <summary>
	/// Drops emptied columns with an index that only advances on keep, removing their extend flags
	/// too.
	/// </summary>
	private void _HideChosenCardsInLayout() {
		foreach (var col in VerticalCardsLayout) {
			col.RemoveAll (p => ChosenCards.Contains (p));
		}
		int i = 0;
		while (i < VerticalCardsLayout.Count) {
			if (VerticalCardsLayout [i] == null || VerticalCardsLayout [i].Count <= 0) {
				VerticalCardsLayout.RemoveAt (i);
				columnExtends.RemoveAt (i);
			} else {
				++i;
			}
		}
	}

	/// <summary>
	/// Does nothing in matrix mode, which has no extend flags in use. colInd must be a valid column
	/// index.
	/// </summary>
	public void ExtendColumn(int colInd){
		if (_layoutType == CardLayout.LayoutTypeEnum.Matrix)
			return;
		columnExtends [colInd] = true;
	}

	public void RetractColumn(int colInd){
		if (_layoutType == CardLayout.LayoutTypeEnum.Matrix)
			return;
		columnExtends [colInd] = false;
	}

	public void Select (CardIcon card) {
		if (!ChosenCards.Contains (card.poker.pokerID)) {
			ChosenCards.Add (card.poker.pokerID);
		}
	}

	public void Select (params byte[] pokerIDs) {
		foreach (byte pokerID in pokerIDs.Where (pokerID => !ChosenCards.Contains (pokerID))) {
			ChosenCards.Add (pokerID);
		}
	}

	public void Deselect(CardIcon card) {
		ChosenCards.Remove (card.poker.pokerID);
	}

	/// <summary>
	/// Toggles only if the card's poker is in the current hand.
	/// </summary>
	public void ToggleSelecet(CardIcon card) {
		int ind = MyPokers.FindIndex (poker => poker == card.poker);
		if (ind >= 0) {
			if (ChosenCards.Contains (card.poker.pokerID)) {
				ChosenCards.Remove (card.poker.pokerID);
			} else {
				ChosenCards.Add (card.poker.pokerID);
			}
		}
	}

	public void DeselectAll() {
		ChosenCards.Clear ();
	}

	public void ExtendAll() {
		for (int i = 0; i < columnExtends.Count; ++i) {
			columnExtends [i] = true;
		}
	}

	/// <summary>
	/// True when there are no columns.
	/// </summary>
	public bool IsAllExtended { get { return columnExtends.All (x => x); } }

	public void RetractAll() {
		for (int i = 0; i < columnExtends.Count; ++i) {
			columnExtends [i] = false;
		}
	}

	public void DeselectAndRetractAll() {
		DeselectAll ();
		RetractAll ();
	}

	/// <summary>
	/// A card ID with no shown card gets a recycled card built for that ID. Each returned card is
	/// reparented, redrawn unselected and removed from cards, the layouts and ChosenCards.
	/// </summary>
	public override List<CardIcon> TakeOutCards(List<byte> pokerIDs, Transform parent) {
		List<byte> cardList = new List<byte>(pokerIDs);
		List<CardIcon> ret = new List<CardIcon> ();
		for (int i = 0; i < pokerIDs.Count; ++i) {
			CardIcon card = GetCardByPokerID (pokerIDs [i]);
			if (!card) {
				Debug.LogError ("没找到要拿出的牌" + pokerIDs [i]);
				card = GameUI.Instance.CardsRecyclePool.RespawnACard ();
				card.poker = new Poker (pokerIDs [i]);
			}
			card.transform.parent = parent;
			card.Refresh (CardIcon.CardType.Horizontal, 1);
			card.IsSelected = false;
			ret.Add (card);
		}
		cards.RemoveAll (card => cardList.Contains(card.poker.pokerID));
		Remove (pokerIDs);
		return ret;
	}

	public override CardIcon TakeOutCard(byte pokerID, Transform parent) {
		// Returns the single card made from the one ID passed.
		return TakeOutCards(new List<byte>{pokerID}, parent)[0];
	}

	public List<CardIcon> GetSelectedCards() {
		// An entry is null where no card has that ID.
		return ChosenCards.Select(p=>GetCardByPokerID(p)).ToList();
	}

	public List<Poker> GetSelectedPokers() {
		return ChosenCards.Select (p => MyPokers.Find (poker => poker.pokerID == p)).ToList ();
	}

	public CardIcon GetCardByPokerID (byte pokerID) {
		return cards.FirstOrDefault (card => card.poker.pokerID == pokerID);
	}

	/// <summary>
	/// Returns (-1, -1) when the ID is in no column; callers use the i part directly as a column
	/// index.
	/// </summary>
	public IntVector2 GetIJByPokerID (byte pokerID) {
		for (int i = 0; i < VerticalCardsLayout.Count; ++i) {
			int ind = VerticalCardsLayout [i].FindIndex (p => p == pokerID);
			if (ind >= 0) {
				return new IntVector2 (i, ind);
			}
		}
		return new IntVector2 (-1, -1);
	}

	/// <summary>
	/// Also clears the extend flags and the matrix grid and hides the drag mask.
	/// </summary>
	public override void CleanUp() {
		base.CleanUp ();
		columnExtends.Clear ();
		matrixCardsLayout.Clear ();
		HideDragMask ();
	}

	/// <summary>
	/// Sends every column as an array along with the chosen IDs, tagged with CommonData.WindID.
	/// </summary>
	private void SendLayout() {
		HRequester.Instance.Send (new PlayerCardLayout (CommonData.WindID) {
			CardColumnList = VerticalCardsLayout.Select (x => x.ToArray ()).ToList (),
			ChosenCards = ChosenCards.ToArray ()
		});
	}

}
