

Cheat

*MedalScVendingCoin"F1

*IkuseiCoinsScIkuseiCoins

*CardsScCharacterCards

*Present	ScPresent

Saves

*ClearScGameDataClear"F2

	*FullOpenSaveDataFullOpen


*SupplyMaxSaveDataSupplyMax
!
*SupplyZeroSaveDataSupplyZero

View

*HudShowDebugHud"F3

*Raycast
LogRayCast

*FpsShowFps"F4


*FrameRate	ChangeFps

*ResolutionChangeResolution

*LogDebugLog"F9

*CurtainCurtain"F5

	*BugWorldBugWorld"F6

SceneSpRemoteDebug"F7

EffectScEffect"F8

BackBack"F12