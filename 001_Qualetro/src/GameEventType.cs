/// <summary>
/// Lists twenty-five event kinds numbered from 0, so inserting one shifts every later value.
/// </summary>
public enum GameEventType
{
	AppPause,
	AppResume,
	NoAds,
	TurnSnake,
	RecordFoodId,
	HitFood,
	HitObstacle,
	HitSelf,
	HitField,
	GameStartCounter,
	GameStart,
	GamePause,
	GameResumeCounter,
	GameResume,
	GameContinue,
	GameOver,
	GameClear,
	E_ObstaclePresent,
	E_ObstacleDie,
	E_Die,
	E_GetFood,
	E_GetShield,
	E_GetSpeed,
	E_Turn,
	E_ContinueTick
}
