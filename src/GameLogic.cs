/*
 * Runs one bubble-shooter round on an offset grid of cells. Awake loads a copy of the level and
 * its limits, and Start builds the grid, the aim markers and the spare bullets before starting the
 * GameCycle coroutine. Each turn GameCycle shifts the board to fit the filled rows, refills the
 * bullet queue and reads aim input or a bot move. It then launches the first bullet, waits until
 * it is gone, counts the move and checks for a win or a loss. Landed candies come back through
 * LandCandy, which places them, burns matches and drops loose candies. After a win, the remaining
 * moves are fired as a fountain and the collected balls are replayed as a pinball phase; public
 * counters (locked, flyObjectCount, pinballLock) gate the waits between these phases.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
public partial class GameLogic : GameLogicAbstract
{
	private static ProjectConfig config;
		
	/// <summary>
	/// Used for three things: the inset of the side walls in rightx/leftx, the sideways offset of
	/// the side rays in FlyAndCheckCollision, and the overlap radius in CanShoot.
	/// </summary>
	internal const float BallRadius = 0.15f;
	/// <summary>
	/// Number of small aim markers made in Start; SetupAim stops placing markers once the marker
	/// index reaches this count.
	/// </summary>
	private const int AimPointCount = 70;
	
	public Animator djinn;
	public Transform Board;
	public Transform Weapon;
	public Transform EndSpawn;
	public Transform LeftBorder;
	public Transform RightBorder;
	public List<PrefabConfig> prefabConfig;
	public Transform BulletSpawn;
	public Transform SpareBullet;
	public Vector2 spareBulletsDirection;
	public Transform Ventilis;
	public float delayBeforeLevelShift = 1f;
	public float LevelShiftSpeed = 3f;
	public float ChangeColorTime = 0.5f;
	public Transform PinballCameraPlace;
	public Transform BottomBorder;

	public float Sensitivity;
	public float LockAimingDelay;

	public float delayBetweenPinballsSpawn = 0.5f;

	public float pinballTimeout = 10f;

	public Transform[] PinballSpawnPoints;

    public CircleCollider2D pinballBounds;

	public GameObject pots;

	/// <summary>
	/// Cached in Awake from pinballBounds before that collider is disabled.
	/// </summary>
	internal Vector2 pinballBoundsCenter;
	internal float pinballBoundsRadius;

	internal bool dev;

	private bool pinballEnded = false;

	private bool ignoreLevelShiftDelay = false;

	private Vector3 originalBoardPosition;
	
	/// <summary>
	/// Nesting counter raised by Lock and lowered by Unlock; after a move GameCycle hides the aim
	/// and waits while it is above zero.
	/// </summary>
	private int locked;
	
	private List<AimPoint> aimPoints = new List<AimPoint>();
	/// <summary>
	/// Next free slot in aimPoints; SetupAim resets it to zero before redrawing.
	/// </summary>
	private int currentAimPointCount = 0;
	/// <summary>
	/// Target size of SpareBullets, the loaded bullet included; FillSpareColors tops the queue up
	/// to it and BoosterAddBall raises it.
	/// </summary>
	private int spareBulletCount = 2;
	public int maxSpareBulletCount = 4;
	
	/// <summary>
	/// Index 0 is the loaded bullet, which GetBulletPosition puts at the Weapon; the others wait in
	/// the queue and move forward when the first is launched or rotated away.
	/// </summary>
	private List<Bullet> SpareBullets = new List<Bullet>();
	private List<GameObject> collectedBalls = new List<GameObject>(); //Balls that was fallen to pots (star positions) when game is over
	/// <summary>
	/// Count of balls of each color on the board; GenerateBulletColor and FillSpareColors use it so
	/// bullets get colors still present.
	/// </summary>
	private Dictionary<ColorKind, int> ballsByColor = new Dictionary<ColorKind, int>();
	
	private AimPoint aimPointBig;
	
	/// <summary>
	/// Aim angle in degrees, 0 straight up, clamped to ±80 in UpdateAim; new bullets are also
	/// spawned with this rotation.
	/// </summary>
	private float angle = 0f;
	/// <summary>
	/// Rows of cells, row 0 at the top. Row lengths come from LevelConfig.GetNumberOfColumnsForRow,
	/// and odd rows sit half a unit to the right (see GetTargetPosition).
	/// </summary>
	internal List<Cell[]> cells;
	/// <summary>
	/// Guards ShiftLevel, so a call made while another shift is running returns at once.
	/// </summary>
	private bool shiftingLevel;
	
	/// <summary>
	/// Limits for a ball's center x, set in Awake from the border transforms.
	/// </summary>
	private float rightx, leftx;
	
	private static GameObject lastHit;

	private bool cheatsWinning = false;

	private Vector3 lockedMousePosition;
	/// <summary>
	/// On mobile this grows while the pointer stays still, and -1 means the aim is frozen (see
	/// UpdateAim).
	/// </summary>
	private float lockTime = 0;
	/// <summary>
	/// When set, the aim line goes past wall bounces and ends with a big marker on the cell where
	/// the ball would land.
	/// </summary>
	private bool superAim = false;
	private bool doubleScoreMode = false;
	private bool tripleScoreMode = false;
	/// <summary>
	/// Number of matching shots in a row; raises the points per ball in CheckBurn and is reset on a
	/// shot that burns nothing.
	/// </summary>
	private int successfulComboCounter = 0;
	/// <summary>
	/// Objects still in motion, counted through IncObject/DecObject; GameCycle waits for zero
	/// before the pre-lose popup and before the end phases.
	/// </summary>
	private int flyObjectCount = 0;
	/// <summary>
	/// Null while the round is not lost; SetLose stores the reason, and GameCycle ends the loop and
	/// calls Lose with it.
	/// </summary>
	private LostCondition? alreadyLosed = null;

	/// <summary>
	/// Pinball balls still in play; raised once for each spawned ball, and Pinball waits until it
	/// is back to zero.
	/// </summary>
	private int pinballLock = 0;
	private int usedBoosters;

	public bool forceProd = false;

	private Transform potsOriginalParent;

	/// <summary>
	/// Cleared by Lose and WinCoroutine and returned by CanPopupsPauseGame.
	/// </summary>
	private bool canPopupsPauseGame = true;

	#region Caching

	/// <summary>
	/// Colors queued for CheckLinkedCandies, which kills every LinkedCandy of a queued color and
	/// empties the set.
	/// </summary>
	internal HashSet<ColorKind> toBurnLinkedCandies = new HashSet<ColorKind>();

	#endregion
	
	/// <summary>
	/// Caches the pinball bounds and wall limits, resets score and moves, chooses the level source
	/// by game kind, instantiates a copy of that level and sets the move and time limits from
	/// dynamic difficulty. Campaign, Editor and RandomServerLevel use The.nextLevel; other kinds
	/// run in dev mode with no-op integration callbacks and a default save.
	/// </summary>
	private void Awake()
	{
		base.Awake();
		GlobalSetup.CheckProjectSettings();
		// Read before the collider is disabled on the next lines, since only the cached center and
		// radius are used afterwards.
		pinballBoundsCenter = pinballBounds.transform.position;
		pinballBoundsRadius = pinballBounds.radius;
		pinballBounds.enabled = false;
		// The limit is the border's x minus its scale and one ball radius. For example, a border
		// at x = 4 with scale 0.5 gives rightx = 4 - 0.5 - 0.15 = 3.35.
		rightx = RightBorder.position.x - RightBorder.lossyScale.x - BallRadius;
		leftx = LeftBorder.position.x + LeftBorder.lossyScale.x + BallRadius;
		
		score = 0;
		moves = 0;
		
		PrefabLibrary.Add(prefabConfig);
		Music.Play(MusicTrackKind.InGame, false);

		LevelConfig newLevelConfig;
		if (The.gameKind == GameKind.Campaign || The.gameKind == GameKind.Editor || The.gameKind == GameKind.RandomServerLevel) 
		{
			newLevelConfig = (The.nextLevel as LevelConfig);
			Debug.Log ("Loaded level " + newLevelConfig.Campaign + " " + newLevelConfig.Index);
		} 
		else 
		{
			dev = true;

			newLevelConfig = DevLevel as LevelConfig;

			Debug.Log ("NON Fixed random");
			IntegrationCallbacks.OnProgressReady = () => { };
			IntegrationCallbacks.OnLoginFailed = s => { };
			IntegrationCallbacks.OnConnectionFailed = (s) => {};
			IntegrationCallbacks.OnRubiesChanged = () => { };
			IntegrationCallbacks.OnLoadFromBackup = () => { };
			IntegrationCallbacks.OnFriendsReceived = () => { };
			IntegrationCallbacks.OnPaymentSystemInit = () => { };
			IntegrationCallbacks.ShowGiftsAndBonusesPopup = () => { };
			IntegrationCallbacks.OnPaymentSystemInit = () => { };

			The.progress = Progress.CreateDefaultSave();
		}

		Integration.Init();
		
		originalBoardPosition = Board.transform.position;
		
		// The session works on an instantiated copy of the level object rather than on the source
		// object.
		GameObject levelCopy = Instantiate(newLevelConfig.gameObject);

		The.levelAbstract = levelCopy.GetComponent<LevelConfig>();

		The.level.Check();
        MoveLimit = GlobalLogic.GetLimitUsingDynamicDifficulty(The.level, The.level.MoveLimit);
        TimeLimit = GlobalLogic.GetLimitUsingDynamicDifficulty(The.level, The.level.TimeLimit);

		foreach(var point in PinballSpawnPoints)
			point.GetComponent<CircleCollider2D>().enabled = false;
	}
	
	private void Start()
	{
		if (The.gameKind == GameKind.Campaign && !Wealth.IsPremiumAccount())
		{
			Wealth.Consume(WealthType.LIVES, 1, TransactionType.SpendLife);

			Debug.Log("Taking one live. Left:" + Wealth.Get(WealthType.LIVES));
		}

		// Markers are created once here and reused; SetupAim and HideAim only move them and toggle
		// them.
		aimPointBig = CreateAimPoint(GamePrefabs.instance.AimBig);
		for (int i = 0; i < AimPointCount; i++)
		{
			aimPoints.Add(CreateAimPoint(GamePrefabs.instance.Aim));
		}
		HideAim();
		FillLevel();

		// The pots are parented to the Board and lowered by the coming shift. The first ShiftLevel
		// in GameCycle then raises the board by that amount, which brings the pots back to their
		// world position before they are returned to their old parent.
		if (pots != null)
		{
			potsOriginalParent = pots.transform.parent;
			pots.transform.parent = Board;
			pots.transform.position -= new Vector3(0, GetNeedShiftRows());
		}
		
		GameGui.instance.SetWinCondition(The.level.WinCondition);

		if (The.level.WinCondition == WinCondition.None)
			Debug.LogWarning("No win condition");

		// Dev and Editor runs start at once; otherwise a delayed mission popup calls StartGame
		// when it is closed.
		if(dev || The.gameKind == GameKind.Editor)
			StartGame();
		else
			UIUtils.SetTimeout(delegate 
			 {
				 MissionPopup.ShowPopup(The.level, StartGame);
			 },
			 1000,
			 "MissionPopup", true, false);
	}
	
	private AimPoint CreateAimPoint(GameObject prefab)
	{
		AimPoint aimPoint = new AimPoint();
		aimPoint.aim = Instantiate(prefab);
		aimPoint.renderer = aimPoint.aim.GetComponentInChildren<SpriteRenderer>();
		aimPoint.enabled = false;
		return aimPoint;
	}
	
	/// <summary>
	/// A color's first ball adds the key with count 1.
	/// </summary>
	public void IncBallsByColor(ColorKind color)
	{
		int cur;
		if (ballsByColor.TryGetValue(color, out cur))
		{
			ballsByColor[color] = cur + 1;
		}
		else
		{
			ballsByColor.Add(color, 1);
		}

	}

	/// <summary>
	/// A color that was never counted only logs an error; no key is added.
	/// </summary>
	public void DecBallsByColor(ColorKind color)
	{
		int cur;
		if (ballsByColor.TryGetValue(color, out cur))
		{
			ballsByColor[color] = cur - 1;
		}
		else
		{
			Debug.LogError("Error when decreasing balls by color: there were no balls of " + color);
		}
	}
	
	/// <summary>
	/// Builds numberOfRows rows, fills each cell from its CellConfig start item and color, then
	/// adds one empty row and trims it with Pack. AfterStart runs only after the whole grid exists,
	/// and spare bullets are made last.
	/// </summary>
	private void FillLevel()
	{
		cells = new List<Cell[]>();
		for (int rowIndex = 0; rowIndex < The.level.numberOfRows; rowIndex++)
		{
			int colCount = LevelConfig.GetNumberOfColumnsForRow(rowIndex);
			cells.Add(new Cell[colCount]);
			
			for (int colIndex = 0; colIndex < colCount; colIndex++)
			{
				Cell cell = cells[rowIndex][colIndex] = new Cell(colIndex, rowIndex);
				cell.FillCandy(cell.CellConfig.startItem, cell.CellConfig.startColor);
			}
		}
		
		// The extra row gives shots a row to land in below the last filled row; Pack removes it
		// again if the row above is also empty.
		AddRow();
		Pack();
		
		foreach (Cell[] row in cells)
		{
			foreach (Cell cell in row)
			{
				if (cell.candy != null)
					cell.candy.AfterStart();
			}
		}
		
		FillSpareColors();
	}

	/// <summary>
	/// Replaces every non-special spare bullet whose color is no longer on the board, then adds new
	/// bullets up to spareBulletCount. For example, with spareBulletCount 3 and a queue of [red,
	/// blue] where no red is left, red is replaced and one more bullet is appended.
	/// </summary>
	private void FillSpareColors()
	{
		for (int i = 0; i < SpareBullets.Count; i++)
		{
			if (IsColorPresent(SpareBullets[i].Color)
				|| SpareBullets[i].IsSpecial())
				continue;
			Destroy(SpareBullets[i].gameObject);
			SpareBullets[i] = CreateBullet();
		}
		while (SpareBullets.Count < spareBulletCount)
		{
			SpareBullets.Add(CreateBullet());
		}
		AssignSpareBullets();
	}

	/// <summary>
	/// The bullet prefab is chosen by the color's enum value used as an index. A value past the
	/// prefab array logs an error and returns null.
	/// </summary>
	private Bullet CreateBullet()
	{
		ColorKind colorKind = GenerateBulletColor();
		int index = (int)colorKind;
		if (GamePrefabs.instance.Bullet.Length <= index)
		{
			Debug.LogError("Color kind: " + colorKind + " " + index);
			return null;
		}

		GameObject prefab = GamePrefabs.instance.Bullet[index];
		GameObject go = Instantiate(prefab, BulletSpawn.transform.position, Quaternion.Euler(0, 0, angle)) as GameObject;
		Bullet bullet = go.GetComponent<Bullet>();
		bullet.Color = colorKind;

		return bullet;
	}
	
	/// <summary>
	/// Places each bullet by its queue index and tints every aim marker with the loaded bullet's
	/// color. The explosive-ball button is refreshed because its availability depends on
	/// SpareBullets[0].
	/// </summary>
	private void AssignSpareBullets()
	{
		for (int i = 0; i < SpareBullets.Count; i++)
		{
			SpareBullets[i].SetInitialPosition(i);
			SpareBullets[i].GetComponent<SpriteRenderer>().sortingOrder = 0;		
		}

		BoosterPanel.UpdateBoosterButton(SpellKind.ExplosiveBall);

		Bullet first = SpareBullets[0];

		if (first != null)
		{
			Color color = EnumHelper.GetColor(first.Color);
			foreach (var aimPoint in aimPoints)
			{
				aimPoint.renderer.color = color;
			}
			aimPointBig.renderer.color = color;
		}
	}

	private void StartGame()
	{
		gameStarted = true;
		passedTime = 0f;
		SoundUtils.PlaySound(SoundFxManager.instance.gameStart, 1f);
		StartCoroutine(GameCycle());
	}

	/// <summary>
	/// Runs the whole round. After a first shift, each pass of the outer loop is one shot. The
	/// inner loop ends either when the bot has aimed or when a press that began on the board or
	/// aiming area is released over the AimingCollider.
	/// </summary>
	private IEnumerator GameCycle()
	{
		// Spare bullets stay hidden during the opening board shift and are shown once it ends.
		foreach (var spareBullet in SpareBullets)
			spareBullet.gameObject.SetActive(false);
		yield return StartCoroutine(ShiftLevel());

		if (pots != null)
		{
			pots.transform.parent = potsOriginalParent;
		}

		foreach (var spareBullet in SpareBullets)
			spareBullet.gameObject.SetActive(true);

		while (true)
		{
			yield return StartCoroutine(ShiftLevel());
			
			FillSpareColors();
			
			// Set once a press began over BoardCollider or AimingCollider; the shot fires on
			// release.
			bool pressed = false;
			SetupAim();

			while (true)
			{
				if (IngamePopup.PopupsShown())
				{
					yield return null;
				}
				else if (GlobalSetup.bot)
				{
					yield return new WaitForSeconds(0.3f);
					ColorKind color = SpareBullets[0].Color;
					Vector2 bestDirection;
					Cell bestMove = GetBestMove(color, out bestDirection);
					UpdateAim(Camera.main.WorldToScreenPoint(Weapon.transform.position + new Vector3(bestDirection.x, bestDirection.y)));
					break;
				}
				else
				{
					Vector3 mousePosition = Input.mousePosition;
					bool middleButtonPressed = Input.GetMouseButtonDown(2);
					bool mousePressed = Input.GetMouseButton(0) || middleButtonPressed;
					if (mousePressed)
					{
						if (pressed)
						{
							UpdateAim(mousePosition);
						}
						else
						{
							// On the first frame of a press, a 3D raycast picks the action by
							// collider name. ChangeColor rotates the queue and waits out its
							// animation; hits on any other object start nothing.
							RaycastHit hit;
							if (Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out hit))
							{
								switch (hit.collider.name)
								{
								case "ChangeColor":
									yield return StartCoroutine(ChangeColor());
									break;
								case "BoardCollider":
									pressed = true;
									break;
								case "AimingCollider":
									pressed = true;
									break;
								}
							}
						}
					}
					else if (pressed)
					{
						pressed = false;
						RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(mousePosition));
						bool aimed = false;
						foreach (var hit in hits)
						{
							if (hit.collider.name == "AimingCollider")
							{
								UpdateAim(mousePosition);
								aimed = true;
								break;
							}
						}
						if (aimed)
							break;
					}
					else
					{
						UpdateAim(mousePosition);
					}
				}

				yield return null;
			}
			
			// The loaded bullet is removed from the queue before the refill, so FillSpareColors
			// tops up the remaining bullets.
			Bullet bullet = SpareBullets[0];
			bullet.Launch();
			SpareBullets.RemoveAt(0);
			
			FillSpareColors();
			
			// Unity's overloaded equality makes a destroyed Bullet compare equal to null, so this
			// loop lasts until the bullet object is destroyed.
			while (bullet != null)
			{
				yield return null;
			}
			
			yield return null;
			
			MakeMove();
			
			// The aim stays hidden while something holds Lock, and is redrawn afterwards.
			if (IsLocked())
			{
				HideAim();
				while (IsLocked())
				{
					yield return null;
				}
				
				SetupAim();
			}
			
			// When the move limit is reached without a win or a loss, the loop waits for flying
			// objects and offers the AddMoves pre-lose popup.
			if (MoveLimit <= moves && !IsWinning() && !alreadyLosed.HasValue)
			{
				// Wait all things flied
				while (flyObjectCount > 0)
					yield return null;

				bool popupClosed = false;
				PreLoseSpellPopup.ShowPopup(LostCondition.MovesOut, SpellKind.AddMoves, true, () => { popupClosed = true; });
				
				while (!popupClosed)
					yield return null;

				// Checked again after the popup: if BoosterAddMoves raised MoveLimit by 10, the
				// round goes on; otherwise the loss is recorded.
				if (MoveLimit <= moves)
				{
					SetLose(LostCondition.MovesOut);
					break;
				}
			}

			if (IsWinning() || alreadyLosed.HasValue)
			{
				break;
			}
		}
		
		// On a win, every candy drops; the loop waits for moving objects, fires the fountain and
		// then starts the pinball. On a loss it goes straight to Lose.
		HideAim();

		if(!alreadyLosed.HasValue)
			DropAll();

		while (flyObjectCount > 0)
			yield return null;

		// StartCoroutine runs Fountain up to its first yield before the following wait begins.
		if (!alreadyLosed.HasValue)
			StartCoroutine(Fountain());

		while (flyObjectCount > 0)
			yield return null;

		if (alreadyLosed.HasValue)
			Lose(alreadyLosed.Value);
		else
			StartPinball();
	}

	/// <summary>
	/// Fires one bonus ball for each remaining move, 0.2 s apart. Each ball is launched from
	/// EndSpawn if it is set, otherwise from the Weapon, at speed 15 and at a random angle between
	/// -30 and 29 degrees. The int overload of Random.Range excludes the upper bound. Each ball
	/// adds a move, so the GUI counts down to zero.
	/// </summary>
	IEnumerator Fountain()
	{
		int left = RemainingMoves();
		while (left > 0)
		{
			ColorKind color = GetRandomColor();
			GameObject bonusBall = The.gameLogic.AddChild(GamePrefabs.instance.GetPrefab(ItemKind.Normal, color, true), Vector3.zero);

			if (EndSpawn != null)
			{
				SpareBullets[0].gameObject.active = false;
				bonusBall.transform.position = EndSpawn.transform.position;
			}
			else
				bonusBall.transform.position = Weapon.transform.position;

			var candy = bonusBall.GetComponent<CandyObject>() ?? bonusBall.AddComponent<NormalCandy>();
			candy.Drop();

			int randomAngle = UnityEngine.Random.Range(-30, 30);
			bonusBall.transform.rotation = UnityEngine.Quaternion.Euler(0f, 0f, randomAngle);

			bonusBall.GetComponent<Rigidbody2D>().velocity = bonusBall.transform.rotation * new Vector3(0f, 15f);

			moves += 1;
			GameGui.instance.Sync();

			yield return new WaitForSeconds(0.2f);
			left--;
		}
	}

	/// <summary>
	/// Looks for the empty cell with the highest GetEstimatedScore for the given color that touches
	/// at least one candy and can be reached by a shot aimed 0.25 to the left or right of its
	/// center. The direction found is returned through outdirection. Because the test uses a strict
	/// greater-than, equal scores keep the cell found first, which lies in a lower row. If nothing
	/// qualifies, the result is cells[0][0] with direction Vector2.one.
	/// </summary>
	private Cell GetBestMove(ColorKind color, out Vector2 outdirection)
	{
		Cell maxPriorityCell = cells[0][0];
		int maxPriority = Int32.MinValue;
		Vector2 resultDirection = Vector2.one;

		// Scans from the bottom row upward over the lowest rows only. For example, with 12 rows
		// the bound is 12 - 8.7 = 3.3, so rows 11 down to 4 are checked.
		for (int rowIndex = cells.Count - 1; rowIndex >= Mathf.Max(0, cells.Count - 8.7f); rowIndex--)
		{
			for (int colIndex = 0; colIndex < cells[rowIndex].Length; colIndex++)
			{
				Cell cell = cells[rowIndex][colIndex];
				if (cell.IsEmpty())
				{
					int ncount = 0;
					ForEachNeighbour (cell, delegate(Cell neighbourCell)  {
						if (!neighbourCell.IsEmpty ())
							ncount++;
					});
					if (ncount > 0) {
						int scores = cell.GetEstimatedScore (color);
						if (scores > maxPriority) {
							Vector2 direction;
							if (CanShootAnyDirection (cell.globalPosition - new Vector2 (0.25f, 0f), cell, out direction)) {
								maxPriority = scores;
								maxPriorityCell = cell;
								resultDirection = direction;
							} else if (CanShootAnyDirection (cell.globalPosition + new Vector2 (0.25f, 0f), cell, out direction)) {
								maxPriority = scores;
								maxPriorityCell = cell;
								resultDirection = direction;
							}
						}
					}
				}
			}
		}

		// The chosen cell is marked with the big aim point.
		AddAimPoint (maxPriorityCell.globalPosition, true);

		outdirection = resultDirection;

		Debug.Log ("Best move " + maxPriorityCell + " " + maxPriority);
		return maxPriorityCell;
	}
	
	private void DropAll()
	{
		foreach (Cell[] row in cells)
		{
			foreach (Cell cell in row)
			{
				if (cell.candy != null)
					cell.candy.Drop();
			}
		}
	}
	
	private bool IsWinning()
	{
		return cheatsWinning || IsWinningByEmptyCells() || IsWinningByScores();
	}
	
	/// <summary>
	/// Ignores pointers that are not over the AimingCollider. Otherwise it turns the pointer
	/// position into an aim angle, redraws the aim line and rotates the loaded bullet to match. On
	/// device builds, a steady finger can freeze the aim first.
	/// </summary>
	private void UpdateAim(Vector3 mousePosition)
	{		
		bool overAimingCollider = false;
		foreach (RaycastHit hit in Physics.RaycastAll(Camera.main.ScreenPointToRay(mousePosition)))
		{
			if (hit.collider.name == "AimingCollider")
			{
				overAimingCollider = true;
				break;
			}
		}
		
		if (!overAimingCollider)
			return;
		
		if (!Application.isEditor)
		{		
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// On devices, lockTime grows while the pointer stays within Sensitivity pixels of
				// lockedMousePosition. Once it exceeds LockAimingDelay it becomes -1 and the aim
				// freezes. Only a move of more than twice Sensitivity resets the timer; a distance
				// between Sensitivity and 2×Sensitivity neither grows it nor resets it.
				if (lockTime > -1)
				{
					if ((lockedMousePosition - mousePosition).magnitude < Sensitivity)
					{
						lockTime += Time.deltaTime;
						if (lockTime > LockAimingDelay)
							lockTime = -1;
					}
				}
				
				if ((lockedMousePosition - mousePosition).magnitude > Sensitivity * 2)
				{
					lockTime = 0;
					lockedMousePosition = mousePosition;
				}
				
				if (lockTime == -1)
				{
					SpareBullets[0].transform.rotation = Quaternion.Euler(0f, 0f, angle);
					return;
				}
			}
		}

		// The angle is measured from the weapon's screen position, so a pointer straight above the
		// weapon gives 0.
		angle = GetAngle (mousePosition - Camera.main.WorldToScreenPoint (Weapon.transform.position));

		angle = Mathf.Clamp (angle, -80f, 80f);

		SetupAim();
		SpareBullets[0].transform.rotation = Quaternion.Euler(0f, 0f, angle);
	}
		
	/// <summary>
	/// Steps a simulated ball from "from" along dir, using MoveAndReflect for walls. At the first
	/// overlap with a Ceil or Candy collider, it returns whether the computed landing cell is
	/// targetCell. It returns false after 100000 steps without contact.
	/// </summary>
	private bool CanShoot(Vector2 from, Cell targetCell, Vector2 dir)
	{
		// About 1/30 of a unit, the same step length that SetupAim uses with partsPerUnit 30.
		float perStepMovement = 0.033333335f;
		dir *= perStepMovement;
		
		Vector2 current = from;
		for (int aimStep = 0; aimStep < 100000; aimStep++)
		{
			UnityEngine.GameObject go;
			if (MoveAndReflect(current, dir, out current, out go))
			{
				dir.x = -dir.x;
			}
			
			var colliders = Physics2D.OverlapCircleAll(current, BallRadius);
			foreach (var hitCollider in colliders)
			{
				if (hitCollider.gameObject.layer == LayerMask.NameToLayer("Ceil") || hitCollider.gameObject.layer == LayerMask.NameToLayer("Candy"))
				{
					Cell cell = GetLandCell(current, dir, hitCollider.GetComponent<CandyObject>());
					return targetCell == cell;
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Draws the aim line by stepping from the Weapon in 1/30-unit moves and placing a marker every
	/// 30 steps, which is one per unit. Without superAim, the line ends at the first wall bounce,
	/// with a marker there, or at the first hit, without one. With superAim, it goes past walls and
	/// ends at a hit, and the big marker goes on the landing cell.
	/// </summary>
	private void SetupAim()
	{
		int partsPerUnit = 30;

		bool bounce = false;
		Vector2 dir = (Quaternion.Euler(0f, 0f, angle) * new Vector3(0f, 1f / partsPerUnit));
		Vector2 current = Weapon.transform.position;

		currentAimPointCount = 0;
		
		for (int i = 0; i < aimPoints.Count; i++)
		{
			aimPoints[i].enabled = false;
		}

		UnityEngine.GameObject go;
		for (int i = 0; true; i++)
		{
			// MoveAndReflect also returns true when a straight step hits something, so dir.x is
			// flipped in that case as well.
			if (MoveAndReflect(current, dir, out current, out go))
			{
				dir.x = -dir.x;
				if (!superAim)
					bounce = true;
			}
			
			bool hitted = go != null;

			if (go != null && lastHit != go)
			{
				lastHit = go;

			}

			if (hitted)
			{
				if (superAim)
					bounce = true;
				else
					break;
			}
			
			// The marker index is i rounded up to whole units. For example, i = 30 gives 1 and i =
			// 45 gives 2. The loop stops once that index reaches the marker count, which limits a
			// line to about AimPointCount units.
			if (i % partsPerUnit == 0 && i > 0 || bounce)
			{
				int index = (i + partsPerUnit - 1) / partsPerUnit;
				if(index >= aimPoints.Count)
					break;
				
				AddAimPoint(current, false);

				if (bounce)
					break;
			}	
		}
		
		// Here go is the object hit on the last step, so the big marker is placed only when the
		// line ended on a Ceil or Candy object.
		if (superAim && go != null)
		{
			CandyObject candyObject = go.GetComponent<CandyObject>();
			Cell landCell = GetLandCell(current, dir, candyObject);
			AddAimPoint(landCell.globalPosition, true);
		}
		
		for (int i = 0; i < aimPoints.Count; i++)
		{
			aimPoints[i].CheckEnabled();
		}
		
		aimPointBig.CheckEnabled();
	}
	
	/// <summary>
	/// The big marker is a single shared object; small markers are filled in order and are skipped
	/// once all of them are used. The counter also advances for the big marker.
	/// </summary>
	private void AddAimPoint(Vector2 p, bool bigPointPrefab = false)
	{
		AimPoint aimPoint = null;
		if (bigPointPrefab)
		{
			aimPoint = aimPointBig;
		}
		else
		{
			if(currentAimPointCount >= aimPoints.Count)
				return;
			
			aimPoint = aimPoints[currentAimPointCount];
		}
		
		aimPoint.enabled = true;
		aimPoint.aim.transform.position = p;
		
		currentAimPointCount++;
	}
	
	/// <summary>
	/// Casts a 2D ray as long as the step. Only a Ceil or Candy collider counts as a hit; if the
	/// first collider on the ray is on another layer, the call reports a miss.
	/// </summary>
	private static bool RaycastCollision(Vector2 from, Vector2 direction, out GameObject objectHit, out float pathTraveledPercent)
	{
		RaycastHit2D hitResult = Physics2D.Raycast(from, direction, direction.magnitude);
		if (hitResult.collider != null && (hitResult.collider.gameObject.layer == LayerMask.NameToLayer("Ceil") || hitResult.collider.gameObject.layer == LayerMask.NameToLayer("Candy")))
		{
			objectHit = hitResult.collider.gameObject;
			// The fraction of the step covered before contact. For example, a step of length 0.2
			// with the hit centroid 0.05 away gives 0.25.
			pathTraveledPercent = (hitResult.centroid - from).magnitude / direction.magnitude;
			return true;
		}
		
		objectHit = null;
		pathTraveledPercent = 1;
		return false;
	}
	
	/// <summary>
	/// Checks one step for contact by casting three parallel rays: one along the center and one on
	/// each side, offset sideways by BallRadius, to cover the ball's width. The first of them that
	/// hits decides the result.
	/// </summary>
	private static bool FlyAndCheckCollision(Vector2 oldPos, Vector2 wantTarget, out float pathTraveled, out GameObject hit)
	{
		var dir = wantTarget - oldPos;
		
		// All three rays start about half a unit (1/1.99 of the unit direction) ahead of oldPos
		// along the step.
		Vector2 centerFrom = oldPos + dir.normalized / 1.99f;
		Vector2 rightFrom = centerFrom + new Vector2(dir.y, -dir.x).normalized * BallRadius;
		Vector2 leftFrom = centerFrom + new Vector2(-dir.y, dir.x).normalized * BallRadius;
		
		if (RaycastCollision(centerFrom, dir, out hit, out pathTraveled))
			return true;
		
		if (RaycastCollision(rightFrom, dir, out hit, out pathTraveled))
			return true;
		
		if (RaycastCollision(leftFrom, dir, out hit, out pathTraveled))
			return true;
		
		pathTraveled = 1;
		return false;
	}
	
	/// <summary>
	/// Moves a point by one step. If the step would cross a side wall, it is split at the wall and
	/// the rest is mirrored back inside. The return is true after a wall reflection, and also when
	/// a straight step hits something. It is false when the ball is stopped before reaching a wall,
	/// or when the step is free.
	/// </summary>
	public bool MoveAndReflect(Vector2 p, Vector2 dir, out Vector2 resultPosition, out UnityEngine.GameObject hit)
	{
		Vector2 targetPositionIfNoCollision = p + dir;	
		
		// The wall point lies on the step line at x = rightx. For example, p = (1.0, 0), dir =
		// (0.3, 0.3) and rightx = 1.2 give sideLength 0.2/0.3 ≈ 0.667 and wallPoint (1.2, 0.2).
		if (targetPositionIfNoCollision.x > rightx && dir.x > 0)
		{
			Vector2 oldPos = p;
			float sideLength = (rightx - oldPos.x) / dir.x;
			Vector2 wallPoint = new Vector2(rightx, oldPos.y + sideLength * dir.y);
			
			float pathTraveled;
			if (FlyAndCheckCollision(oldPos, wallPoint, out pathTraveled, out hit))
			{
				resultPosition = Vector2.Lerp(oldPos, wallPoint, pathTraveled);
				return false;
			}
			
			Vector2 reflectedTarget;
			{
				reflectedTarget = new Vector2();
				// The part of the step beyond the wall is mirrored back inside. For example, p.x =
				// 1.0, rightx = 1.2 and dir.x = 0.3 overshoot by 0.1, giving reflectedTarget.x = 1.1; y keeps
				// the unreflected target.
				float partSideLength = dir.x - (rightx - p.x);
				reflectedTarget.x = (rightx - partSideLength);
				reflectedTarget.y = targetPositionIfNoCollision.y;
			}
			
			// The reflected part is checked for contact on its own, from the wall point.
			if (FlyAndCheckCollision(wallPoint, reflectedTarget, out pathTraveled, out hit))
			{
				resultPosition = Vector2.Lerp(wallPoint, reflectedTarget, pathTraveled);
				return true;
			}
			
			resultPosition = reflectedTarget;
			return true;
		}
		
		if (targetPositionIfNoCollision.x < leftx && dir.x < 0)
		{
			Vector2 oldPos = p;
			float sideLength = (oldPos.x - leftx) / -dir.x;
			Vector2 wallPoint = new Vector2(leftx, oldPos.y + sideLength * dir.y);
			
			float pathTraveled;
			if (FlyAndCheckCollision(oldPos, wallPoint, out pathTraveled, out hit))
			{
				resultPosition = Vector2.Lerp(oldPos, wallPoint, pathTraveled);
				return false;
			}
			
			Vector2 reflectedTarget;
			{
				reflectedTarget = new Vector2();
				float partSideLength = -dir.x - (p.x - leftx);
				reflectedTarget.x = leftx + partSideLength;
				reflectedTarget.y = targetPositionIfNoCollision.y;
			}
			
			if (FlyAndCheckCollision(wallPoint, reflectedTarget, out pathTraveled, out hit))
			{
				resultPosition = Vector2.Lerp(wallPoint, reflectedTarget, pathTraveled);
				return true;
			}
			
			resultPosition = reflectedTarget;
			return true;
		}
		
		// With no wall in the way, the whole step is checked.
		float travel;
		if (FlyAndCheckCollision(p, targetPositionIfNoCollision, out travel, out hit))
		{
			resultPosition = Vector2.Lerp(p, targetPositionIfNoCollision, travel);
			return true;
		}
		else
		{
			hit = null;
			resultPosition = targetPositionIfNoCollision;
			return false;
		}
	}
	
	private void HideAim()
	{
		aimPointBig.enabled = false;
		aimPointBig.CheckEnabled();
		for (int i = 0; i < aimPoints.Count; i++)
		{
			aimPoints[i].enabled = false;
			aimPoints[i].CheckEnabled();
		}
	}
	
	/// <summary>
	/// Returns degrees measured from straight up: up is 0, right is -90 and left is 90. For
	/// example, (1, 1) gives 45 - 90 = -45, and (-1, -1) gives -135 - 90 = -225, which wraps to
	/// 135. This keeps the result between -180 and 180.
	/// </summary>
	public static float GetAngle(Vector2 direction)
	{
		
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg - 90.0f;
		if (angle < -180)
			angle += 360;
		return angle;
	}
	
	/// <summary>
	/// A call made once both gameFinished and pinballEnded are set does nothing, so the lose popup
	/// is shown only once.
	/// </summary>
	public override void Lose(LostCondition lostCondition, System.Action closeButtonAction = null)
	{
		if (gameFinished && pinballEnded)
			return;
		
		gameFinished = true;
		
		GlobalLogic.UpdateTimesFailed (lostCondition);
		pinballEnded = true;
		Debug.LogWarning("Lose: " + lostCondition);

		canPopupsPauseGame = false;

		//Sounds
		SoundUtils.PlaySound(SoundFxManager.instance.gameLost, 1f);

		LiveLostPopup.ShowPopup(lostCondition, () => The.scenesLogic.QuitGame());
	}
	
	/// <summary>
	/// The int Random.Range excludes its upper bound, so with ColorOffset k and 4 colours the
	/// result is one of k to k+3.
	/// </summary>
	public ColorKind GetRandomColor()
	{
		return (ColorKind) UnityEngine.Random.Range(CellConfig.ColorOffset, The.level.numberOfColours + CellConfig.ColorOffset);
	}
	
	/// <summary>
	/// Instantiates the prefab under the Board at the given local position with unit scale. A null
	/// prefab only logs an error and returns null.
	/// </summary>
	public GameObject AddChild(GameObject prefab, Vector3 localPosition)
	{
		if (prefab == null)
		{
			Debug.LogError("Empty prefab");
			return null;
		}
		
		GameObject go = Instantiate(prefab);
		go.transform.parent = Board;
		go.transform.localPosition = localPosition;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		
		return go;
	}
	
	/// <summary>
	/// Places a shot that touched the object hit. The hit candy may refuse through OnPreHit, and
	/// then false is returned and nothing is placed. Otherwise it fills the landing cell, runs the
	/// connect callbacks of the neighbours and the hit candy, and burns matches. It then drops
	/// candies that no longer hang from the top and plays the connect animation around the cell.
	/// </summary>
	public bool LandCandy(Vector3 position, ColorKind color, ItemKind type, GameObject hit, Vector2 velocity)
	{
		// Check if you can land before even trying to do something
		CandyObject candyObject = hit.GetComponent<CandyObject>();
		if (candyObject != null && !candyObject.OnPreHit())
		{
			return false;
		}

		Cell cell = GetLandCell(position, velocity, candyObject);
		
		cell.FillCandy(type, color);
		
		// Connect neighhbours. Some candies create connection with placed candies
		ForEachNeighbour (cell, delegate(Cell neighbourCell)
		{
			// Connect before everything
			if (neighbourCell.candy != null && !neighbourCell.candy.chain)
			{
				neighbourCell.candy.OnConnectNeighbour(cell.candy);
			}
		});
		
		if (candyObject != null && !candyObject.chain)
		{
			candyObject.OnHit(cell.candy); 
		}
		
		if (cell.candy != null)
		{
			// The neighbours' after-check callback runs only when the landing burned nothing.
			if (!CheckBurn(cell))
			{
				ForEachNeighbour(cell, (Cell neighbourCell) => {
					if (neighbourCell.candy != null && neighbourCell.candy.Cell != null)
					{
						neighbourCell.candy.OnConnectNeighbourAfterCheckBurn(cell.candy);
					}
				});
			}
		}
		
		CheckFall();

		// The animation origin is one unit back from the cell along the shot's direction.
		var localpos = cell.localPosition - new Vector3(velocity.normalized.x, velocity.normalized.y);

		if (cell.candy != null)
			cell.candy.OnNeighbourConnectAnimation(localpos);

		// The connect animation reaches every cell within 4 neighbour steps.
		ForEachNeighbour(cell, 4, delegate(Cell nextCell)
		{
			if (nextCell.candy != null)
				nextCell.candy.OnNeighbourConnectAnimation(localpos);
		});	

		return true;
	}
	
	/// <summary>
	/// Starts from the cell nearest to the position. If that cell is taken, it picks the empty
	/// neighbour of the hit candy's cell closest to the position in board-local space. If that cell
	/// is also taken, it steps back one unit against the velocity. If every option is taken, it
	/// logs an error and returns the occupied cell.
	/// </summary>
	private Cell GetLandCell(Vector3 position, Vector2 velocity, CandyObject candyObject)
	{
		Cell cell = GetAlignedCell(position);

		if (!cell.IsEmpty())
		{
			// look for another cell
			if (candyObject != null)
			{
				List<Cell> result = new List<Cell>();
				ForEachNeighbour(candyObject.Cell, (Cell neighbourCell) =>
				                 {
					if (neighbourCell.IsEmpty())
						result.Add(neighbourCell);
				});

				// The sort orders candidates by ascending distance, so result[0] is the nearest
				// one.
				if (result.Count > 0)
				{
					Vector2 localPosition = Board.InverseTransformPoint(position);
					result.Sort(delegate(Cell cell1, Cell cell2)
					            {
						if (cell1 == cell2)
							return 0;

						if (Vector2.Distance(cell1.localPosition, localPosition) > Vector2.Distance(cell2.localPosition, localPosition)) 
						{
							return 1;
						}

						return -1;
					});

					cell = result[0];
				}
			}

			if (!cell.IsEmpty())
				cell = GetAlignedCell(position - new Vector3(velocity.normalized.x, velocity.normalized.y));
		}

		if (!cell.IsEmpty())
		{
			Debug.LogError("Cannot fill " + cell);
		}

		return cell;
	}
	
	/// <summary>
	/// Burns around a newly placed candy and returns whether anything burned. A NormalCandy burns
	/// its connected same-color group when the group has 3 or more members. An ExplosiveCandy burns
	/// every candy within 2 neighbour steps and then itself. Other candies burn nothing.
	/// </summary>
	private bool CheckBurn(Cell cell)
	{
		HashSet<Cell> processed = new HashSet<Cell>();
		HashSet<Cell> fits = new HashSet<Cell>();
		
		if (cell.candy is NormalCandy)
		{
			CalculateColors(cell.candy.GetColor(), cell, processed, fits);
			
			if (fits.Count >= 3)
			{
				// Points are taken before the counter goes up. For example, a third combo in a row
				// (counter 2) gives CandyBaseScore + 2 × SuccessfulComboMult per ball, and
				// AddScore applies any multiplier on top.
				int pointsPerBall = ScoresSetup.CandyBaseScore + successfulComboCounter
				* ScoresSetup.SuccessfulComboMult;
				successfulComboCounter++;
				
				if (successfulComboCounter >= ScoresSetup.DoubleScoreModeStart)
					SetDoubleScoreMode();

				foreach (Cell fitCell in fits)
				{
					AddScore(pointsPerBall, fitCell.candy.gameObject, fitCell.candy.GetColor());
					
					fitCell.candy.BurnCoroutine();
				}
				
				CheckFall();

				CheckLinkedCandies();
				SoundUtils.PlaySound(SoundFxManager.instance.chainProgress, 1f);


				return true;
			} 
			else if (successfulComboCounter > 0)
			{
				// A match of fewer than 3 ends a running combo and clears the score multiplier.
				SoundUtils.PlaySound(SoundFxManager.instance.chainEnded, 1f);
				successfulComboCounter = 0;
				ClearDoubleScoreMode();
			}
			
			return false;
		}
		else if (cell.candy is ExplosiveCandy)
		{
			ForEachNeighbour(cell, 2, delegate(Cell neighbourCell) { if (neighbourCell.candy != null) neighbourCell.candy.BurnCoroutine(); });
			cell.candy.BurnCoroutine();
			
			return true;
		}
		
		return false;
	}

	private void ClearDoubleScoreMode()
	{
		if (doubleScoreMode)
		{
			Debug.Log("ClearDoubleScoreMode");
			doubleScoreMode = false;
			tripleScoreMode = false;
		}
	}
	
	/// <summary>
	/// Turns double score on only if it is off. Triple score is chosen when GetStars for the
	/// current score is above 3 at that moment, and it stays until ClearDoubleScoreMode runs.
	/// </summary>
	private void SetDoubleScoreMode()
	{
		if (!doubleScoreMode)
		{
			Debug.Log("SetDoubleScoreMode");
			doubleScoreMode = true;
			tripleScoreMode = false;
			int stars = ProgressLogic.GetStars(The.level, score);
			if(stars > 3)
			{
				Debug.Log("SetTripleScoreMode");
				tripleScoreMode = true;
			}
		}
	}
	
	/// <summary>
	/// Depth-first flood fill from cell. Burnable BaseColorCandy cells that fit the color go into
	/// fits, and the search expands only from those cells. Cells of other colors are marked
	/// processed but not expanded.
	/// </summary>
	public void CalculateColors(ColorKind color, Cell cell, HashSet<Cell> processed, HashSet<Cell> fits)
	{
		if (processed.Contains(cell))
			return;
		
		processed.Add(cell);
		
		BaseColorCandy candy = cell.candy as BaseColorCandy;
		if (candy != null && candy.CanBurn() && candy.FitColor(color))
		{
			fits.Add(cell);
			
			ForEachNeighbour(cell, (Cell ncell) =>
			                 {
				CalculateColors(color, ncell, processed, fits);
			});
		}
	}
	
	/// <summary>
	/// Visits every cell within radius neighbour steps, except the start cell itself. The pool
	/// grows by one ring per pass, and the HashSet keeps each cell once. Radius 1 uses the direct
	/// overload; a radius of 0 or less leaves only the start cell, so the action never runs.
	/// </summary>
	public void ForEachNeighbour(Cell cell, int radius, System.Action<Cell> action)
	{
		if (radius == 1)
		{
			ForEachNeighbour(cell, action);
			return;
		}
		
		HashSet<Cell> pool = new HashSet<Cell>() { cell };
		for (int i = 0; i < radius; i++)
		{
			// Created copy because Collections was modified
			foreach (var element in new HashSet<Cell>(pool))
			{
				this.ForEachNeighbour(element, delegate(Cell neighbour) { pool.Add(neighbour); });
			}
		}
		
		foreach (var poolElement in pool)
		{
			if (poolElement == cell)
				continue;
			
			action(poolElement);
		}
	}
	
	/// <summary>
	/// Visits up to six neighbours in the offset grid: left and right in the same row, and two
	/// cells in each of the rows above and below. Every index is bounds-checked against that row's
	/// own length, so edge cells get fewer neighbours.
	/// </summary>
	public void ForEachNeighbour(Cell cell, System.Action<Cell> action)
	{
		if (cell.column > 0 && cell.row < cells.Count)
			action(cells[cell.row][cell.column - 1]);
		
		if (cell.row < cells.Count && cell.column + 1 < cells[cell.row].Length && cell.column + 1 >= 0)
			action(cells[cell.row][cell.column + 1]);
		
		// Odd rows sit half a unit to the right, so for an even row the cells above and below are
		// at column-1 and column, and for an odd row at column and column+1. For example, row 2,
		// column 3 touches columns 2 and 3 in rows 1 and 3.
		int shift = cell.row % 2 == 1 ? 0 : -1;
		if (cell.row > 0 && cells.Count > cell.row - 1)
		{
			if (cell.column + shift >= 0 && cell.column + shift < cells[cell.row - 1].Length)
				action(cells[cell.row - 1][cell.column + shift]);
			
			if (cell.column + shift + 1 < cells[cell.row - 1].Length && cell.column + shift + 1 >= 0)
				action(cells[cell.row - 1][cell.column + shift + 1]);
		}
		
		if (cell.row + 1 < cells.Count && cell.row + 1 >= 0)
		{
			if (cell.column + shift >= 0 && cell.column + shift < cells[cell.row + 1].Length)
				action(cells[cell.row + 1][cell.column + shift]);
			
			if (cell.column + shift + 1 < cells[cell.row + 1].Length && cell.column + shift + 1 >= 0)
				action(cells[cell.row + 1][cell.column + shift + 1]);
		}
	}

	/// <summary>
	/// Kills every LinkedCandy on the board that fits each queued color, then removes that color
	/// from the queue.
	/// </summary>
	internal void CheckLinkedCandies()
	{
		if (toBurnLinkedCandies.Count == 0)
			return;

		// It loops over a copy because removing from the set while enumerating the set itself
		// would break the enumerator.
		foreach (var color in new HashSet<ColorKind>(toBurnLinkedCandies))
		{
			foreach (var row in The.gameLogic.cells)
			{
				foreach (var cell in row)
				{
					var linkedCandy = cell.candy as LinkedCandy;
					if (linkedCandy != null && linkedCandy.FitColor(color))
					{
						linkedCandy.Kill();
					}
				}
			}

			toBurnLinkedCandies.Remove(color);
		}
	}

	/// <summary>
	/// Spreads breadth-first from the candies in the top row through occupied neighbours. Every
	/// candy not reached is dropped, starting from the bottom row, and then the grid is packed.
	/// </summary>
	private void CheckFall()
	{
		HashSet<Cell> selected = new HashSet<Cell>();
		HashSet<Cell> processed = new HashSet<Cell>();
		
		foreach (Cell c in cells[0])
		{
			if (c.candy != null)
			{
				selected.Add(c);
				processed.Add(c);
			}
		}
		
		while (true)
		{
			HashSet<Cell> newSelected = new HashSet<Cell>();
			foreach (Cell cell in selected)
			{
				ForEachNeighbour(cell, delegate(Cell c)
				                 {
					if (c.candy != null && !processed.Contains(c))
					{
						newSelected.Add(c);
						processed.Add(c);
					}
				});
			}
			
			if (newSelected.Count == 0)
				break;
			
			selected = newSelected;
		}
		
		for (int rowIndex = cells.Count - 1; rowIndex >= 0; rowIndex--)
		{
			Cell[] row = cells[rowIndex];
			foreach (Cell cell in row)
			{
				if (cell.candy != null && !processed.Contains(cell))
					cell.candy.Drop();
			}
		}

		Pack();
	}
	
	/// <summary>
	/// Local grid position of a cell; for example, column 2, row 3 gives (2.5, -3, 0).
	/// </summary>
	public static Vector3 GetTargetPosition(int column, int row)
	{
		return new Vector3(column + (row % 2 == 1 ? 0.5f : 0), -row, 0);
	}
	
	/// <summary>
	/// The inverse of GetTargetPosition, measured from the Board's world position. For example, an
	/// offset of (2.4, -3.1) gives row 3, which is odd, so x becomes 1.9 and the column is 2.
	/// Out-of-range rows and columns are clamped into the grid.
	/// </summary>
	private Cell GetAlignedCell(Vector3 position)
	{
		position -= The.gameLogic.Board.transform.position;
		
		int row = -Mathf.RoundToInt(position.y);
		
		float newX = position.x;
		if (row % 2 == 1)
			newX -= 0.5f;
		int col = Mathf.RoundToInt(newX);
		
		// Rows are added until one exists below the aligned row, so a ball landing there still has
		// a row under it.
		while (cells.Count <= row + 1)
		{
			AddRow();
		}
		
		if (row >= cells.Count)
		{
			Debug.LogError("Cell y " + row + " is out of bounds");
			row = cells.Count - 1;
		}
		if (row < 0)
		{
			Debug.LogError("Cell y " + row + " is out of bounds");
			row = 0;
		}

		if (col >= cells[row].Length)
			col = cells[row].Length - 1;

		if (col < 0)
			col = 0;

		return cells[row][col];
	}
	
	private void AddRow()
	{
		int rowIndex = cells.Count;
		int colCount = LevelConfig.GetNumberOfColumnsForRow(rowIndex);
		cells.Add(new Cell[colCount]);
		for (int colIndex = 0; colIndex < colCount; colIndex++)
		{
			cells[rowIndex][colIndex] = new Cell(colIndex, rowIndex);
		}
	}
	
	private void Update()
	{
		Cheats ();
	}

    private bool IsWinningByScores()
    {
        return The.level.WinCondition == WinCondition.Scores
               && score >= The.level.TargetScore;
    }

    /// <summary>
    /// Raises the board by GetNeedShiftRows units. The first call of a dev run snaps to place;
    /// later calls move at LevelShiftSpeed units per second with MoveTowards. Only the first call
    /// can wait delayBeforeLevelShift, because ignoreLevelShiftDelay is set at the end.
    /// </summary>
    private IEnumerator ShiftLevel()
    {
		if (shiftingLevel)
		{
			yield break;
		}
		shiftingLevel = true;

        float needShiftRows = GetNeedShiftRows();
		if (!ignoreLevelShiftDelay && dev)
		{
			Board.transform.position = originalBoardPosition + new Vector3 (0, needShiftRows, 0);
		}
		else
		{		
			if (needShiftRows > 0 && !ignoreLevelShiftDelay)
				yield return new WaitForSeconds(delayBeforeLevelShift);
			
			while (true)
			{
				// The target is read again every frame, so rows added or removed during the move
				// change where the board stops.
				needShiftRows = GetNeedShiftRows();
				float currentShift = Board.transform.position.y - originalBoardPosition.y;
				if (System.Math.Abs(needShiftRows - currentShift) > 0.0001f)
				{
					Board.transform.position = Vector3.MoveTowards(Board.transform.position, originalBoardPosition + new Vector3(0, needShiftRows, 0),  Time.deltaTime * LevelShiftSpeed);
				}
				else
					break;
				
				yield return null;
			}
		}
        ignoreLevelShiftDelay = true;

		shiftingLevel = false;
    }

    /// <summary>
    /// Rows beyond 8.7 raise the board; for example, 10 rows give 1.3 and 8 rows give 0.
    /// </summary>
    private float GetNeedShiftRows()
    {
        return Mathf.Max(0f, GetFilledRowCount() - 8.7f);
    }
	
	/// <summary>
	/// PackRaw trims trailing empty rows first but, unlike Pack, does not start another shift.
	/// </summary>
	private int GetFilledRowCount()
	{
		PackRaw ();
		return cells.Count;
	}
	
	/// <summary>
	/// Runs each frame through Update, and handles nothing more when GlobalSetup.cheats is off. The
	/// keypad keys scale the time by 1.5; a held shift key sets the time scale to 0.1 or 10, and
	/// releasing it restores 1, with a paused time scale left untouched. F11 with different
	/// Utils.GetKeyDown flags sets a loss, a win or maxed-out counters, and F7–F10 grant boosters,
	/// with F10 turning super aim off again.
	/// </summary>
	private void Cheats()
	{
		GlobalLogic.Cheats ();

        if (!GlobalSetup.cheats)
            return;

        if (Utils.GetKeyDown(KeyCode.KeypadPlus))
        {
	        Utils.SetTimeScale(Mathf.Clamp(Time.timeScale *1.5f, 0.011f, 99f));
        }
        else if (Utils.GetKeyDown(KeyCode.KeypadMinus))
        {
	        Utils.SetTimeScale(Mathf.Clamp(Time.timeScale /1.5f, 0.01f, 100f));
        }

	    if (Input.GetKeyDown(KeyCode.LeftShift) && Math.Abs(Time.timeScale) > 0.0001f)
	    {
		    Utils.SetTimeScale(0.1f);
		}
		if (Input.GetKeyDown(KeyCode.RightShift) && Math.Abs(Time.timeScale) > 0.0001f)
		{
			Utils.SetTimeScale(10);
		}
		if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
		{
			if (Math.Abs(Time.timeScale) > 0.0001f)
			{
				Utils.SetTimeScale(1);
			}
		}

		if (Utils.GetKeyDown(KeyCode.F11, false, true))
		{
			SetLose(LostCondition.ManualLost);
		}
		if (Utils.GetKeyDown(KeyCode.F11))
		{
			cheatsWinning = true;
		}
		if (Utils.GetKeyDown(KeyCode.F11, shift : true))
		{
			moves = MoveLimit;
			passedTime = TimeLimit;
			score = The.level.TargetScore;
			GameGui.instance.Sync();
		}
		
		if (Utils.GetKeyDown (KeyCode.F8))
		{
			Debug.Log ("Add money");
			Wealth.Add(WealthType.RUBIES, 1000, TransactionType.Cheats);
		}
		
		if (Utils.GetKeyDown(KeyCode.F9))
		{
			BoosterAddBall();
		}

		if (Utils.GetKeyDown(KeyCode.F10))
		{
			if(!superAim)
				BoosterAddSuperAim();
			else
				superAim = false;
		}

		if (Utils.GetKeyDown(KeyCode.F7))
		{
			BoosterAddExplosiveBall();
		}
	}
	
	/// <summary>
	/// Returns at once if the round is already finished, for example after Lose. Otherwise it marks
	/// the round finished and runs the pinball phase, which ends in WinCoroutine.
	/// </summary>
	private void StartPinball()
	{
		Debug.Log ("Starting pinball");
		
		if (gameFinished)
		{
			return;
		}
		
		gameFinished = true;

		pinballEnded = false;
		GameGui.instance.StartPinball();
		SoundUtils.PlaySound(SoundFxManager.instance.pinballStart, 1f);
		StartCoroutine(Pinball());
	}

	private Vector3 GetRandomPinballStartPosition()
	{
		return PinballSpawnPoints[UnityEngine.Random.Range(0, PinballSpawnPoints.Length)].position;
	}

	/// <summary>
	/// 3 or 4 stars replay every collected ball, 2 stars replay half rounded down (5 gives 2), and
	/// anything else replays none.
	/// </summary>
	private int GetBallCountForPinball()
	{
		int stars = ProgressLogic.GetStars(The.level, score);

		switch(stars)
		{
			case 4: return collectedBalls.Count;
			case 3: return collectedBalls.Count;
			case 2: return collectedBalls.Count / 2;
			default: return 0;
		}
	}

	/// <summary>
	/// Moves the camera to the pinball place and respawns the collected balls one by one at random
	/// spawn points, each adding to the pinball lock. It waits until every ball has released the
	/// lock and then starts WinCoroutine. With no balls it goes straight to the win.
	/// </summary>
	private IEnumerator Pinball()
	{
		int balls = GetBallCountForPinball();

		Debug.Log ("Starting pinball with:" + balls);
		
		if (balls > 0)
		{
			iTween.MoveTo(Camera.main.gameObject,
			              PinballCameraPlace.position,
			              0.5f);
			
			yield return new WaitForSeconds(0.5f);
			
			for (int i = 0; i < balls; i++)
			{
				GameObject ball = collectedBalls[i];
				
				PinballLock();
				ball.transform.position = GetRandomPinballStartPosition();
				ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                ball.transform.localScale = Vector3.one;
				NGUITools.SetActiveSelf(ball, true);
				yield return new WaitForSeconds(delayBetweenPinballsSpawn);
			}
			
			// The timeout counts from the last spawn. After it, EndPinball is called on every
			// remaining ball, 0.5 s apart.
			float timeout = Time.time + pinballTimeout;
			
			while (IsPinballLocked())
			{
				if(Time.time > timeout)
					foreach(GameObject ball in collectedBalls)
						if(ball != null)
						{
							CandyObject candy = ball.GetComponent<CandyObject>();
							candy.EndPinball();
							yield return new WaitForSeconds(0.5f);
						}
				yield return null;
			}
		}
		
		StartCoroutine(WinCoroutine());
	}
	
	public void OnUsedBooster()
	{
		usedBoosters++;
	}

	/// <summary>
	/// Runs at most once, because of the same gameFinished/pinballEnded guard as Lose. It holds
	/// Lock without releasing it, waits 1 s, records completion and stats, shows the win popup and
	/// applies the reward.
	/// </summary>
	private IEnumerator WinCoroutine()
	{
		if (gameFinished && this.pinballEnded)
			yield break;
		
		Debug.Log ("WinCoroutine");
		pinballEnded = true;
		
		gameFinished = true;
		Lock();

		yield return new WaitForSeconds(1f);

		var justCompleted = false;
		// justCompleted is read before SetLevelCompleted, so it reflects progress from before this
		// win.
		if (The.progress != null)
		{
			if(!ProgressLogic.IsLevelCompleted(The.level))
			{
				justCompleted = true;
			}
			ProgressLogic.SetLevelCompleted(The.level.Campaign, The.level.Index, score);

			int stars = ProgressLogic.GetStars(The.level);
			LevelStat.CollectLevelStat(The.level.IndexTotal, score, stars, string.Empty, true, !justCompleted, UsedBoostersCount(), startingRubies, Wealth.Get(WealthType.RUBIES) - startingRubies, Wealth.Get(WealthType.RUBIES));
		}
		
		SoundUtils.PlaySound(SoundFxManager.instance.gameWin, 1f);

		canPopupsPauseGame = false;

		WinLevelPopup.ShowPopup(() => The.scenesLogic.QuitGame ());

		GlobalLogic.ApplyReward(The.level, justCompleted);
	}

	/// <summary>
	/// Lock and Unlock are counters, so they nest: each Lock needs its own Unlock before IsLocked
	/// turns false.
	/// </summary>
	public void Lock()
	{
		locked++;
	}
	
	public void Unlock()
	{
		locked--;
	}
	
	public bool IsLocked()
	{
		return locked > 0;
	}
	
	public void Pack()
	{
		if (PackRaw())
			StartCoroutine(ShiftLevel());
	}
	
	/// <summary>
	/// Removes the last row while both it and the row above it are empty, leaving at least one row.
	/// For example, [A, empty, empty] becomes [A, empty], so at most one empty row stays at the
	/// bottom. Returns whether anything was removed.
	/// </summary>
	private bool PackRaw()
	{
		bool change = false;
		
		while (cells.Count > 1)
		{
			Cell[] row = cells[cells.Count - 1];
			
			bool shouldRemove = true;
			foreach (Cell cell in row)
			{
				shouldRemove = shouldRemove && cell.IsEmpty();
			}

			row = cells[cells.Count - 2];
			
			foreach (Cell cell in row)
			{
				shouldRemove = shouldRemove && cell.IsEmpty();
			}
			
			if (shouldRemove)
			{
				cells.RemoveAt(cells.Count - 1);
				change = true;
			}
			else
				break;
		}
		return change;
	}
	
	internal Cell[] GetLeftEmptyCellsList()
	{
		if (cells == null) 
			return null;
		
		return cells[0];
	}
	
	/// <summary>
	/// Target empty cells minus the empty cells now in the top row. For example, a target of 5 with
	/// 3 empty gives 2, and 0 or less wins an EmptyCells level.
	/// </summary>
	internal int GetLeftEmptyCells ()
	{
		if (cells == null) 
			return 0;
		Cell[] firstRow = cells[0];
		int emptyCount = firstRow.Count (x => x.IsEmpty ());

		return The.level.TargetEmptyCells - emptyCount;
	}
	
	internal bool IsFirstRow(Cell cell)
	{
		return Array.IndexOf(cells[0], cell) > -1;
	}
	
	/// <summary>
	/// Picks uniformly among the colors still on the board, or a random level color when none are
	/// counted.
	/// </summary>
	ColorKind GenerateBulletColor()
	{
		List<ColorKind> availableColors = new List<ColorKind>();
		
		foreach (var color in ballsByColor.Keys)
		{
			if (IsColorPresent(color))
			{
				availableColors.Add(color);
			}
		}
		
		if(availableColors.Count > 0)
		{
			return availableColors[UnityEngine.Random.Range(0, availableColors.Count)];
		}

		return GetRandomColor();
	}
	
	bool IsColorPresent(ColorKind color)
	{
		int count;
		if (!ballsByColor.TryGetValue(color, out count))
			return false;
		return count > 0;
	}

	bool IsWinningByEmptyCells()
	{
		return The.level.WinCondition == WinCondition.EmptyCells
			&& GetLeftEmptyCells() <= 0;
	}
	
	int RemainingMoves()
	{
		return MoveLimit - moves;
	}
	
	/// <summary>
	/// Adds a move, plays a warning sound when 5 moves or 1 move remain afterwards, and calls
	/// AfterMove on every candy.
	/// </summary>
	void MakeMove()
	{
		moves++;
		
		if (RemainingMoves() == 5)
		{
			SoundUtils.PlaySound(SoundFxManager.instance.ballsRemaining5, 1f);
		}
		else if (RemainingMoves() == 1)
		{
			SoundUtils.PlaySound(SoundFxManager.instance.ballsRemainingLast, 1f);
		}
		
		foreach (Cell[] row in cells)
		{
			foreach (Cell cell in row)
			{
				CandyObject candy = cell.candy;
				if (candy != null)
				{
					candy.AfterMove();
				}
			}
		}
		
		GameGui.instance.Sync();
	}
	
	/// <summary>
	/// Triple mode overrides double. For example, 10 points in double mode add 20 to the score,
	/// while the floating text gets the base 10 and the multiplier.
	/// </summary>
	public void AddScore(int scores, GameObject context, ColorKind colorKind)
	{
		int multiplicator = 1;
		if (doubleScoreMode)
		{
			multiplicator = 2;
		}
		if (tripleScoreMode)
		{
			multiplicator = 3;
		}
		score += scores * multiplicator;
		
		GameGui.instance.Sync();
		GuiBase.SpawnColoredText(context.transform.position, scores, (int)colorKind, multiplicator);
	}
	
	/// <summary>
	/// Rotates the queue by one, so [A, B, C] becomes [B, C, A]. It turns Ventilis half a turn if
	/// it is set, and yields for ChangeColorTime so GameCycle waits out the animation.
	/// </summary>
	public IEnumerator ChangeColor()
	{
		Bullet first = SpareBullets[0];
		SpareBullets.RemoveAt(0);
		SpareBullets.Add(first);
		AssignSpareBullets();
		SetupAim();
		if(Ventilis)
		{
			Quaternion ventRot = Quaternion.Euler(0f, 0f, Ventilis.rotation.eulerAngles.z + 180f);
			TweenRotation.Begin(Ventilis.gameObject, ChangeColorTime, ventRot);
		}
		SoundUtils.PlaySound(SoundFxManager.instance.ballSwap, 1f);
		yield return new WaitForSeconds(ChangeColorTime);
	}

	/// <summary>
	/// Queued bullets are placed along spareBulletsDirection from SpareBullet. Earlier indices are
	/// farther away: with spareBulletCount 3, index 1 is 2 steps out and index 2 is 1 step out.
	/// </summary>
	public Vector3 GetBulletPosition(int index)
	{
		if (index == 0)
			return Weapon.transform.position;
		return SpareBullet.transform.position + new Vector3(spareBulletsDirection.x, spareBulletsDirection.y) * (spareBulletCount - index);
	}
	
	public void BoosterAddMoves(int movesToAdd)
	{
		MoveLimit += movesToAdd;
		Debug.Log ("Now moves: " + MoveLimit);
		GameGui.instance.Sync();
	}
	
	public void BoosterAddBall()
	{
		spareBulletCount++;
		FillSpareColors();
	}

	public void BoosterAddSuperAim()
	{
		superAim = true;
		SetupAim();
	}
	
	/// <summary>
	/// Replaces the loaded bullet with an explosive prefab, adding a Bullet component if the prefab
	/// has none, and destroys the old bullet.
	/// </summary>
	public void BoosterAddExplosiveBall()
	{
		Bullet current = SpareBullets[0];

		GameObject prefab = GamePrefabs.instance.GetPrefab(ItemKind.Explosive, ColorKind.Random, true);
		GameObject go = Instantiate(prefab, BulletSpawn.transform.position, Quaternion.Euler(0, 0, angle)) as GameObject;
		Bullet bullet = go.GetComponent<Bullet>() ?? go.AddComponent<Bullet>();
		bullet.Type = ItemKind.Explosive;
		SpareBullets[0] = bullet;

		Destroy(current.gameObject);
		AssignSpareBullets();
	}

	#region Callbacks from another objects
	public void AddCollectedBall(GameObject ball)
	{
		collectedBalls.Add(ball);
	}

	/// <summary>
	/// Moving objects call these to hold GameCycle's waits until they reach zero.
	/// </summary>
	public void IncObject()
	{
		flyObjectCount++;
	}

	public void DecObject()
	{
		flyObjectCount--;
	}

	/// <summary>
	/// Only records the loss; GameCycle acts on it after the current shot.
	/// </summary>
	public void SetLose(LostCondition condition)
	{
		alreadyLosed = condition;
	}

	public void PinballUnlock()
	{
		pinballLock--;
	}

	/// <summary>
	/// Each spawned pinball ball adds one, and Pinball waits until the count is back to zero.
	/// </summary>
	public void PinballLock()
	{
		pinballLock++;
	}

	private bool IsPinballLocked()
	{
		return pinballLock > 0;
	}

	/// <summary>
	/// Only cells in the top row update the star count.
	/// </summary>
	public void OnEmptyCell(Cell cell)
	{
		if (IsFirstRow(cell))
			GameGui.instance.SyncStarCount(cell);
	}
	#endregion

	#region Abstract
	/// <summary>
	/// Does nothing when GetBoosterCount is 0; AddMoves adds 10 moves.
	/// </summary>
	public override void CastBooster(SpellKind spellKind)
	{
		if (GlobalLogic.GetBoosterCount(spellKind) == 0)
		{
			return;
		}
		
		switch (spellKind)
		{
		case SpellKind.SuperAim:
			BoosterAddSuperAim();
			break;
		case SpellKind.AdditionalBall:
			BoosterAddBall();
			break;		
		case SpellKind.ExplosiveBall:
			BoosterAddExplosiveBall();
			break;
		case SpellKind.AddMoves:
			BoosterAddMoves(10);
			break;
		default:
			Debug.LogError("Unknown booster " + spellKind);
			break;
		}
	}

	public override bool IsSpellAvailable(SpellKind spell)
	{
		switch (spell)
		{
			case SpellKind.AdditionalBall:
				return spareBulletCount < maxSpareBulletCount;
			case SpellKind.SuperAim:
				return !superAim;
			case SpellKind.ExplosiveBall:
				// The explosive booster needs a loaded bullet that is not already special.
				return SpareBullets.Count > 0 && !SpareBullets[0].IsSpecial();
			case SpellKind.AddMoves:
				return true;
			default:
				return true;
		}
	}

	public override bool CanPopupsPauseGame()
	{
		return canPopupsPauseGame;
	}
	#endregion

	public static bool IsBoosterTutorialActive()
	{
		return false;
	}
}
