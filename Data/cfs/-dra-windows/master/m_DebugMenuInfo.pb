

Cheat

*MedalScVendingCoin"F1

*IkuseiCoinsScIkuseiCoins

*CardsScCharacterCards

*Present	ScPresent

	*AutoSkipAutoSkip

Saves

*ClearScGameDataClear"F2

	*FullOpenSaveDataFullOpen


*SupplyMaxSaveDataSupplyMax
!
*SupplyZeroSaveDataSupplyZero

*ImportImportSaveData

	*SaveData
2
**データを全消去OnSaveDataDebugSelected
>
#**古い分散データを全削除OnSaveDataDebugSelected
M
2**古い分散データをまとめて読み込むOnSaveDataDebugSelected
;
 **キャラデータを全消去OnSaveDataDebugSelected
D
)**キャラカードデータを全消去OnSaveDataDebugSelected
A
&**プレゼントデータを全消去OnSaveDataDebugSelected
8
**バトルデータ全消去OnSaveDataDebugSelected
M
2**育成チュートリアルデータを全消去OnSaveDataDebugSelected
;
 **バグ世界記録リセットOnSaveDataDebugSelected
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

*ScreenShotSaveScreenShot
.
*SpriteOptimizeSpriteManagerOptimizeToggle


Carddess
/
*AllCardInitializeCarddessAllCardInitiulize
'
*AllCardUnlockCarddessAllCardUnlock

*CoinMaxCarddessCoinMax

	*CoinZeroCarddessCoinZero
!
*TicketSMaxCarddessTicketSMax
#
*TicketSZeroCarddessTicketSZero
!
*TicketUMaxCarddessTicketUMax
#
*TicketUZeroCarddessTicketUZero

Tests

*SCScOther

*Guan	GuanOther

*Kaser
KaserOther

*Ryou	RyouOther

	SceneTest
'
*NonstopGironUsoNonstopGironUsoTest

*PanicGironPanicGironTest

*Hanron
HanronTest

*Scrum	ScrumTest

*AnagramAnagramTest
!
*TheoryArmingTheoryArmingTest

*ClimaxInferClimaxInferTest

*SpotSelectSpotSelectTest

*Choice
ChoiceTest

*KuroSelectKuroSelectTest
%
*KotodamaSelectKotodamaSelectTest

*PreparationPreparationTest

*BrainDriveBrainDriveTest

*ImaginationImaginationTest

*SuccessSuccessTest

*RpgRpgTest

*TdTdTest

*CreatePartyScCreateParty

SceneSpRemoteDebug"F7

EffectScEffect"F8

BackBack"F12