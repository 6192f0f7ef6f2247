/*
 * Turns a gesture drawn on the magic-touch panel into one of four success types, then passes it to
 * the scene's DoHappy after a short frame animation. Awake must run before Init; Init builds
 * sample icons for the owned items and decides which buttons show. While a touch is held, step
 * drops a star at currentPosition every 0.025 s. OnDrag records each point and tracks turns
 * between segments in strokeCount, lineCount, isCheckSucc and maxStrokeAngle. On release, OnPress
 * tests for a circle, then check marks, then a level swish, and the first match calls frameOut.
 */
using UnityEngine;
using System.Collections;
using PP_Localization;

public class panelMagicTouch_Control : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites this with a scene search, so any value set in the Inspector is replaced.
	/// </summary>
	public GameObject goRoot 				= null;
	public GameObject goSpriteNoItemText 	= null;
	public GameObject goSpriteFrame 		= null;
	public GameObject goButtonClose 		= null;
	public GameObject goButtonMarket 		= null;
	
	private MainGameData game;
	private PPActor actor;
	private DefaultScene _defaultSceneScript;
	
	/// <summary>
	/// Latest touch position in a 640 x 960 space centered on the screen; step places its stars
	/// here.
	/// </summary>
	private Vector2 currentPosition;
	
	ArrayList sheetArray = new ArrayList();
	
	/// <summary>
	/// 0 circle, 1 check mark, 2 swish, 3 exactly two sharp turns; set just before frameOut and
	/// read later by successCallback.
	/// </summary>
	private int _successType = 0;
	
	// Algorithm data for circles
	private Vector2	firstTouchForCircle;
	private float firstTouchTimeForCircle;
	private const float kCircleClosureAngleVariance = 90.0f;
	private const float kCircleClosureDistanceVariance = 100.0f;
	private const float kMaximumCircleTime = 3.0f;
	private const float kRadiusVariancePercent = 25.0f;
	private const float kOverlapTolerance = 3.0f;
	
	// Algorithm data for check marks
	private Vector2	lastPreviousPointForCheck, lastCurrentPointForCheck;
	private float lineLengthSoFarForCheck;
	/// <summary>
	/// Number of drag events in the current touch whose turn fell within the check-mark angle
	/// range.
	/// </summary>
	private int lineCount;
	
	// Algorithm data for cane swish
	private Vector2	touchBeginPointForCane;
	
	private const int MAGIC_TOUCH_ITEM__STRESS = 0;
	private const int MAGIC_TOUCH_ITEM__CHARM = 1;
	private const int MAGIC_TOUCH_ITEM__MORALITY = 2;
	private const int MAGIC_TOUCH_ITEM__CHARACTER = 3;
	private const int MAGIC_TOUCH_ITEM__MAX = 4;
	
	private const int kMinimumCheckMarkAngle = 50;
	private const int kMaximumCheckMarkAngle = 135;
	private const int kMinimumCheckMarkLength = 10;
	
	/// <summary>
	/// Turns of more than 120 degrees against the reference segment, counted by OnDrag for the
	/// current touch.
	/// </summary>
	private int strokeCount;
	private float lastStrokeAngle;
	private float maxStrokeAngle;
	/// <summary>
	/// Every drag point of the current touch plus the release point; cleared on press and again
	/// after the release analysis.
	/// </summary>
	private ArrayList points = new ArrayList();
	
	private bool isCheckSucc = false;
	private bool _isTutorial = false;
	public bool isTutorial {get{return _isTutorial;}}
	
	private void Awake()
	{
		iTween.Init(gameObject);

		goRoot = GameObject.Find ("UI Root (2D)");
		
		this.game		= MainGameData.Instance;
		this.actor		= game.actor;
		_defaultSceneScript = goRoot.GetComponent<DefaultScene>();
		// Clicks on the close button are sent to the scene root rather than to this panel.
		goButtonClose.GetComponent<UIButtonMessage>().target = goRoot;
	}
	
	private float degreesToRadian(float x) 
	{
		return (Mathf.PI * x / 180.0f);
	}
	private float radiansToDegrees(float x) 
	{
		return (180.0f * x / Mathf.PI);
	}
	
	private float distanceBetweenPoints(Vector2 first, Vector2 second) 
	{
		float deltaX = second.x - first.x;
		float deltaY = second.y - first.y;
		return Mathf.Sqrt(deltaX*deltaX + deltaY*deltaY);
	}
	
	/// <summary>
	/// Uses Atan of the slope, so the result lies between -90 and 90 degrees and ignores direction:
	/// a point straight left or right gives 0, and one straight above or below gives about 90
	/// because deltaX is 0.
	/// </summary>
	private float angleBetweenPoints(Vector2 first, Vector2 second) 
	{
		float deltaY = second.y - first.y;
		float deltaX = first.x - second.x;
		float angleInDegrees = Mathf.Atan(deltaY/deltaX);
		return radiansToDegrees(angleInDegrees);
	}
	
	/// <summary>
	/// Unsigned angle from 0 to 180 degrees taken from the normalized dot product; for example,
	/// (1,0) and (0,1) give 90. Both lines need a nonzero length.
	/// </summary>
	private float angleBetweenLines(Vector2 line1Start, Vector2 line1End, Vector2 line2Start, Vector2 line2End) 
	{
		float a = line1End.x - line1Start.x; 
		float b = line1End.y - line1Start.y;
		float c = line2End.x - line2Start.x;
		float d = line2End.y - line2Start.y;
		
		float delta = Mathf.Acos((a*c + b*d) / (Mathf.Sqrt(a*a + b*b) * Mathf.Sqrt(c*c + d*d)));
		return radiansToDegrees(delta);
	}
	
	/*
	 * 마법의 손길 판넬 내에 보여지는 샘플 표시 스프라이트을 만드는 코드
	 */
	public void addMagicTouchSampleSprites()
	{
		bool[] haveItems 				= new bool[4];
		int iMagicTouchItemGottenCount 	= 0;
		
		// The tutorial shows only the stress sample and does not check ownership; otherwise item
		// ids 0, 1, 55 and 56 fill slots 0 to 3.
		if( _isTutorial ) {
			iMagicTouchItemGottenCount++;
			haveItems[MAGIC_TOUCH_ITEM__STRESS] = true;
		} else {
			// 어떤 종류의 마법의 손길을 가지고 있는 지를 체크
			if( actor.IsOwnItem(0) == true ) {
				iMagicTouchItemGottenCount++;
				haveItems[MAGIC_TOUCH_ITEM__STRESS] = true;
			}
			if( actor.IsOwnItem(1) == true ) {
				iMagicTouchItemGottenCount++;
				haveItems[MAGIC_TOUCH_ITEM__CHARM] = true;
			}
			if( actor.IsOwnItem(55) == true ) {
				iMagicTouchItemGottenCount++;
				haveItems[MAGIC_TOUCH_ITEM__MORALITY] = true;
			}
			if( actor.IsOwnItem(56) == true ) {
				iMagicTouchItemGottenCount++;
				haveItems[MAGIC_TOUCH_ITEM__CHARACTER] = true;
			}
		}
		
		// 어떤 종류의 마법의 손길을 가지고 있지 않다면, 
		if( iMagicTouchItemGottenCount == 0 ) {
			goSpriteNoItemText.SetActiveRecursively(true);
		} else {
			goSpriteNoItemText.SetActiveRecursively(false);
			
			GameObject sampleItem 	= Resources.Load("Default/MagicTouch/MagicTouchItem") as GameObject;
			// Both branches below replace these x values; only the y taken from the prefab's local
			// position is kept.
			float distance 			= 640f / (iMagicTouchItemGottenCount + 3);
			
			Vector2 currentPosition 	= new Vector2(distance * 2, sampleItem.transform.localPosition.y);
			
			if( iMagicTouchItemGottenCount == 1 ) {
				distance 			= 0;
				currentPosition 	= new Vector2(0, currentPosition.y);
			} else {
				// Integer division spreads the icons symmetrically around x 0: with 4 items the
				// distance is 760/7 = 108, giving x values of -164, -56, 52 and 160; with 2 items
				// it is 152, giving -76 and 76.
				distance 			= 760 / (iMagicTouchItemGottenCount + 3);
				currentPosition 	= new Vector2(-380 + distance * 2, currentPosition.y);
			}
			

			for( int i = 0; i < MAGIC_TOUCH_ITEM__MAX; i++ )
			{
				if( haveItems[i] == true ) {
					GameObject effect = PPUtil.AddPrefabsObject(sampleItem, gameObject.transform, new Vector3(0, 0, 0),
					                                    new Vector3(1, 1, 1));
					
					// The slot index picks the sprite; for example, slot 2 uses
					// bg_magic_touch_item_02.
					effect.GetComponentInChildren<UISprite>().spriteName = string.Format("bg_magic_touch_item_{0:d2}", i);
					effect.GetComponentInChildren<UISprite>().MakePixelPerfect();
						
						
					effect.transform.localPosition = new Vector3(currentPosition.x, currentPosition.y, 0);
					
					string itemName = string.Empty;
					switch (i) {
					case 0:	// 스트레스
						itemName = PPUtil.GetStatName(eStat.aStress);
								
						break;
					case 1:		// 호감
						itemName = PPUtil.GetStatName(eStat.aCharm);
						break;
					case 2:		// 도덕
						itemName = PPUtil.GetStatName(eStat.aMorality);
						break;
					case 3:		// 심성
						itemName = PPUtil.GetStatName(eStat.aCharacter);
						break;
					default:
						itemName = string.Empty;
						break;
					}
					
					effect.GetComponentInChildren<UILabel>().text = itemName;
					
					currentPosition = new Vector2(currentPosition.x + distance, currentPosition.y);
				}
			}
		}

	}
	
	public void Init(bool isTutorial)
	{
		collider.enabled = true;
		
		this.currentPosition = Vector2.zero;
		this.isCheckSucc = false;
		_isTutorial = isTutorial;
		
		addMagicTouchSampleSprites();	// 판넬 내 마법의 손길 샘플 표시 추가 코드.
		
		if (!_isTutorial) {
			// Outside the tutorial, if the manager shows the magic-touch tutorial now, both
			// buttons are hidden; otherwise close and market both show. In the tutorial, only
			// close shows.
			bool isOk = game.tutorialMgr.showTutorialWithScene(this._defaultSceneScript, ePP_TUTORIAL_INDEX.MAGIC_TOUCH);
			if (isOk) {
				goButtonClose.SetActiveRecursively(false);
				goButtonMarket.SetActiveRecursively(false);
			} else {	//팝업으로 뷰 들어올때는 시장버튼 표시하기
				goButtonClose.SetActiveRecursively(true);
				goButtonMarket.SetActiveRecursively(true);
			}
		} else {		//팝업으로 뷰 들어올때는 시장버튼 안표시하기
			goButtonClose.SetActiveRecursively(true);
			goButtonMarket.SetActiveRecursively(false);
		}	
	}
	
	private void closeCallback()
	{
		Destroy(gameObject);
		PPUtil.TryMemoryClear();
	}
	
	private void marketCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		MainGameData.Instance.bIsMarket = true;
		MainGameData.Instance.isMarketOpenFromMagicTouch = true; 
		Application.LoadLevel("MarketScene");
	}
	
	/// <summary>
	/// Scales the frame to 1.2 times its size over 0.2 s. successCallback runs only when the
	/// animation ends, so DoHappy receives the _successType that was set just before.
	/// </summary>
	private void frameOut()
	{
		iTween.ScaleTo(goSpriteFrame, iTween.Hash("time", 0.2f, "scale", new Vector3(goSpriteFrame.transform.localScale.x*1.2f,
		                                                                              goSpriteFrame.transform.localScale.y*1.2f,
		                                                                              goSpriteFrame.transform.localScale.z),
		                                          "islocal", true, "oncompletetarget", gameObject, "oncomplete", "successCallback"));
	}
	
	private void successCallback()
	{
		_defaultSceneScript.DoHappy(_successType, _isTutorial);
		Debug.Log("successCallback : " + _successType);
	}
	
	private void stepCallback()
	{
		if (sheetArray.Count == 0)
		{
			return;
		}
	}
	
	/// <summary>
	/// Static tutorial circle settings shared by all instances: radius 100 around (0, 20).
	/// RESOLUTION and theta hold progress and are reset by drawTutorialSample.
	/// </summary>
	private static int centerX = 0;
	private static int centerY = 20;
	private static float r = 100;
	private static float PI = Mathf.PI;
	
	private static float RESOLUTION;
	private static float theta;
	
	private void stepB(Vector2 position, bool isTutorial)
	{
		GameObject effect = null;
		effect = PPUtil.AddPrefabsObject(
			((GameObject)Resources.Load("Default/MagicTouch/MagicStar")), gameObject.transform,
			new Vector3(position.x, position.y, 0), 
			new Vector3(1, 1, 1));	
		
		if( isTutorial == true ) {
			effect.GetComponent<UISprite>().color = Color.yellow;
		}
	}
	
	/// <summary>
	/// Runs for the whole touch, rescheduling itself through a 0.025 s iTween that has no target
	/// values and is used only for its oncomplete callback.
	/// </summary>
	private void step()
	{
		stepB(currentPosition, false);
		
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.025f, "oncomplete", "step"));	
	}
	
	/// <summary>
	/// theta starts at 3.5π, which is the bottom point (0, -80), and drops by π/15 per step until
	/// it reaches 1.5π. This places about 30 yellow stars clockwise, one every 0.03 s.
	/// </summary>
	public void drawTutorialSample()
	{
		RESOLUTION = PI / 15.0f;
		theta = PI * 3.5f;
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.03f, "oncomplete", "drawTutorialSampleStepCallback"));	
	}
	private void drawTutorialSampleStepCallback()
	{
		int x=0;
		int y=0;
		if( theta > PI*1.5f ) {
			x = (int)(r * Mathf.Cos(theta) + centerX );
			y = (int)(r * Mathf.Sin(theta)+centerY);
			stepB(new Vector2(x, y), true);
			theta-= RESOLUTION;
			iTween.MoveTo(gameObject, iTween.Hash("time", 0.03f, "oncomplete", "drawTutorialSampleStepCallback"));			
		}
	}
	
	private void OnPress(bool isPressed)
	{
		if( isPressed ) {
			// Maps the touch to a 640 x 960 space whose origin is the screen center; on a
			// 1280-wide screen, x 960 becomes (960 - 640) * 0.5 = 160.
			Vector2 calculatedPosition = new Vector2((UICamera.currentTouch.pos.x - Screen.width/2) * (640f / Screen.width),
			                                         (UICamera.currentTouch.pos.y - Screen.height/2) * (960f / Screen.height));
			this.currentPosition 		= calculatedPosition;
			this.isCheckSucc 			= false;
						
			// -999 tells OnDrag that it has not yet taken its first turn angle.
			this.lastStrokeAngle	= -999;
			this.maxStrokeAngle 	= 0;
			this.lineCount			= 0;
			this.points.Clear();
			
			// 원모양 판단에 필요
			this.firstTouchForCircle 	= this.currentPosition;
			this.firstTouchTimeForCircle = Time.time;

			iTween.MoveTo(gameObject, iTween.Hash("time", 0.025f, "oncomplete", "step"));
			
			// When the touch first occurs, begin tracking the angle of the lines
			this.lastPreviousPointForCheck				= calculatedPosition;
			// Making the previous and current check points equal tells OnDrag to take its first
			// drag segment as the reference line.
			this.lastCurrentPointForCheck				= calculatedPosition;
			this.lineLengthSoFarForCheck				= 0;

			// 지팡이를 흘려버릴 시에 필요
			this.touchBeginPointForCane			= calculatedPosition;
			this.strokeCount = 0;
		} else {
			Vector2 calculatedPosition 		= new Vector2((UICamera.currentTouch.pos.x - Screen.width/2) * (640f / Screen.width),
			                                         (UICamera.currentTouch.pos.y - Screen.height/2) * (960f / Screen.height));
			this.currentPosition 	= calculatedPosition;
		
			// Kill off the tracking of the current ball position
			iTween.Stop(gameObject);
			
			// Check for circular touch
			bool isShapeError = false;
			points.Add(calculatedPosition);
			// Once the star chain is stopped, the circle prechecks apply: the release is within
			// 100 units of the start, the touch lasted no more than 3 s, and at least 6 points
			// were recorded.
			if (distanceBetweenPoints(this.firstTouchForCircle, calculatedPosition) > kCircleClosureDistanceVariance)
				isShapeError = true;
			if (Time.time - firstTouchTimeForCircle > kMaximumCircleTime)
				isShapeError = true;
			
			if (points.Count < 6)
				isShapeError = true;
			
			// 최소, 최대값을 가진 점의 index - min max calc code
			Vector2 minX = firstTouchForCircle;
			// The bounding box starts at the first touch, so an extreme stays there when no
			// recorded point passes it.
			uint minXIndex = uint.MaxValue;
			Vector2 maxY = firstTouchForCircle;
			uint maxYIndex = uint.MaxValue;
			Vector2 maxX = firstTouchForCircle;
			uint maxXIndex = uint.MaxValue;
			Vector2 minY = firstTouchForCircle;
			uint minYIndex = uint.MaxValue;
			
			uint index = 0;
			// point루프를 돌면서, min max계산
			foreach (Vector2 point in points) {
				if (point.x > maxX.x) {
					maxX = point;
					maxXIndex = index;
				}
				if (point.x < minX.x) {
					minX = point;
					minXIndex = index;
				}
				if (point.y > maxY.y) {
					maxY = point;
					maxYIndex = index;
				}
				if (point.y < minY.y) {
					minY = point;
					minYIndex = index;
				}
				
				index++;
			}

			// 1번 이라도 포문을 거치지 않은 경우 
			if (maxXIndex == uint.MaxValue)
				maxX = firstTouchForCircle;
			if (minXIndex == uint.MaxValue)
				minX = firstTouchForCircle;
			if (maxYIndex == uint.MaxValue)
				maxY = firstTouchForCircle;
			if (minYIndex == uint.MaxValue)
				minY = firstTouchForCircle;

			// Assuming we have an oval, use geometry to find the center
			Vector2 centerPoint = new Vector2(minX.x + (maxX.x - minX.x)/2.0f, minY.y + (maxY.y - minY.y)/2.0f);
			
			// Check for circles using distance to the center point
			float radius = Mathf.Abs(distanceBetweenPoints(centerPoint, firstTouchForCircle));
			if (distanceBetweenPoints(this.firstTouchForCircle, calculatedPosition) > radius)
				isShapeError = true;
			
			float lastRadian = 0;
			bool isFirstClockwiseRadian = false;
			
			float minRadian = radius - radius * kRadiusVariancePercent;
			float maxRadian = radius + radius * kRadiusVariancePercent;

			index = 0;
			foreach (Vector2 point in points)
			{
				// Check that individual touch points are not drastically beyond or within the 
				// circular radius
				float radiusError = Mathf.Abs(distanceBetweenPoints(centerPoint, point));
				// The first point whose distance from the center lies outside the bounds ends the
				// loop with an error.
				if ((radiusError < minRadian) || (radiusError > maxRadian))
				{
					isShapeError = true;
					break;
				}
				
				// Calculate the radian between the first point and this point using the center
				// point as reference 
				float radian = angleBetweenLines(this.firstTouchForCircle, centerPoint, point, centerPoint);
				
				// The angle at the center between the first touch and each point is always 0 to
				// 180, so it rises over one half of a loop and falls over the other. Once a drop
				// of more than 5 degrees sets isFirstClockwiseRadian, a later rise of more than 5
				// degrees is an error unless it falls within the last three points.
				if (radian > lastRadian + 5.0f)
				{
					if (isFirstClockwiseRadian && (index < points.Count - 3))
					{
						// 처음이 시계방향이고, 지금 회전역시 시계방향이라면 오류발생
						isShapeError = true;
						break;
					}
				}
				else if (radian + 5.0f < lastRadian)
				{
					if (isFirstClockwiseRadian == false) {
						// 처음부터 반시계 방향으로 들어옴.
						isFirstClockwiseRadian = true;
					}
				}
				
				lastRadian = radian; 
				index++;
			}
			
			// 포인트를 보유했던 정보 삭제
			points.Clear();
			// 원 분석 시 필요계산 정보 리셋
			firstTouchForCircle = Vector2.zero;
			
			// A circle also needs at least two sharp turns from OnDrag. It is tested first, so a
			// drawing that passes it never reaches the later tests.
			if (!isShapeError && this.strokeCount >= 2) {
				this._successType = 0;
				frameOut();
				return;
			}
			
			// Check for simple check marks
			if( this.strokeCount == 2 && this.lineCount < kMinimumCheckMarkLength) {
				this._successType = 3;
				frameOut();
				return;
			}
			
			// Between 1 and 9 check-angle drag events gives type 1.
			if (isCheckSucc && this.lineCount < kMinimumCheckMarkLength) {
				this._successType = 1;
				frameOut();
				return;
			}
			
			// Multiple check marks, look for the end of the line back near the starting point
			float angleFromCorner = angleBetweenPoints(touchBeginPointForCane, calculatedPosition);
			// Swish requires that the release is nearly level with the press point (slope under 5
			// degrees), more than 50 units away, within 1.5 s, and that no drag turned within the
			// check range, since maxStrokeAngle only takes values of 50 or more. If nothing
			// matches, the panel just waits for another touch.
			float distanceFromCorner = distanceBetweenPoints(touchBeginPointForCane, calculatedPosition);
			
			if ((Mathf.Abs(angleFromCorner) < 5.0f)
			    && (distanceFromCorner > 50.0f)
			    && (Time.time - firstTouchTimeForCircle < 1.5f)
			    && maxStrokeAngle < 10) {
				// Track this value as a potential shake or swish of the cane
				this._successType = 2;
				frameOut();
				return;
			}
		}
	}
	
	private void OnDrag(Vector2 delta)
	{
		// calculatedPosition is this drag's point and tempPosition is the previous one (current
		// minus delta), both in the centered 640 x 960 space.
		Vector2 calculatedPosition = new Vector2((UICamera.currentTouch.pos.x - Screen.width/2) * (640f / Screen.width),
		                                         (UICamera.currentTouch.pos.y - Screen.height/2) * (960f / Screen.height));
		
		Vector2 tempPosition = new Vector2(( UICamera.currentTouch.pos.x - delta.x), (UICamera.currentTouch.pos.y - delta.y));
		tempPosition.x = (tempPosition.x - Screen.width/2) * (640f / Screen.width);
		tempPosition.y = (tempPosition.y - Screen.height/2) * (960f / Screen.height);
		
		this.currentPosition = calculatedPosition;
		
		// Center부터 시작한 지점을 잇기 위한 포인터 추가
		points.Add(calculatedPosition);
		
		// Right after a press the two check points are equal, so this first segment becomes the
		// reference line.
		if (lastPreviousPointForCheck.Equals(lastCurrentPointForCheck)) {
			lastPreviousPointForCheck = tempPosition;
			lastCurrentPointForCheck = this.currentPosition;	
		} else {
			// Zero-length segments are skipped because angleBetweenLines needs a nonzero second
			// line. A turn of 50 to 135 degrees on a segment longer than 5 units, after more than
			// 10 units of path, counts toward a check mark.
			if(!tempPosition.Equals(calculatedPosition)) {
			// Track the angle between the last line
			float checkAngle = angleBetweenLines(lastPreviousPointForCheck, lastCurrentPointForCheck, tempPosition, calculatedPosition);
				
				// Check for a check mark
			if( checkAngle >= kMinimumCheckMarkAngle && checkAngle <= kMaximumCheckMarkAngle &&
				    lineLengthSoFarForCheck > 10 && Vector2.Distance(tempPosition, calculatedPosition) > 5 ) {
					if( this.maxStrokeAngle < checkAngle )
						this.maxStrokeAngle = checkAngle;
				this.isCheckSucc = true;
				lineCount++;
			}
			
				// The first nonzero angle is only recorded. Later turns over 120 degrees add a
				// stroke and move the reference line to this segment, so the next turn is measured
				// from here.
				if (lastStrokeAngle == -999) {
					if (checkAngle != 0 && Vector2.Distance(tempPosition, calculatedPosition) > 5)
						lastStrokeAngle = checkAngle;
				}
				else {
					if (checkAngle > 120
				      && Vector2.Distance( tempPosition, calculatedPosition ) > 5  
					      && lineLengthSoFarForCheck > 10) {
						strokeCount ++;
						lastStrokeAngle = checkAngle;
						
						lastPreviousPointForCheck = tempPosition;
						lastCurrentPointForCheck = this.currentPosition;
					}
				}
			}
		}
		
		// Path length since the press, used by the 10-unit minimums above.
		lineLengthSoFarForCheck += distanceBetweenPoints(tempPosition, calculatedPosition);
	}
}
