/// <summary>
/// Shared enums for worker animations, portrait faces, goods, effects, job kinds, info messages,
/// job states, score kinds, number colors, sounds, UI panels, worker messages and character slots.
/// Delegate types cover parameterless, button, button-plus-float, float and job events. Most enums
/// set None or Default to 0 and give every member an explicit integer, so editing a value changes
/// what that member converts to.
/// </summary>
public enum WorkerAnimation{
    None = 0,
    run = 1,
    run_timber = 2,
    swingaxe = 3,
    hammer = 4,
    pick = 5,
    mail = 6,
    stone = 7,
    water = 8,
    shovel = 9,
    boards = 10,
    sands = 11
}
public enum Faces{
    None = 0,
    Director = 1,
    Girl = 2,
    GirlAngry = 3,
    GirlWonder = 4,
    Banker = 5,
    BankerAngry = 6,
    BankerWonder = 7,
    BankerSarcasm = 8,
    Worker = 9,
    DirectorWonder = 10,
    WorkerWonder = 11
}
public enum Goods{
    None = 0,
    Cash = 1,
    Wood = 2,
    Stone = 3,
    Water = 4,
    Sans = 5
}
/// <summary>
/// No explicit values here, so Framework is 0 and Dust is 1.
/// </summary>
public enum FxType{
	Framework,
	Dust
}
public enum Jobs{
    None = 0,
    Trees = 1,
    Simaphore = 2,
    Office = 3,
    Railroad = 4,
    Mail = 5,
    RailroadWeed = 6,
    RailroadBridge = 7,
    JobRiverWall = 8,
    Stone = 9,
	Sawmill = 10,
    Quarry = 11,
    Well = 12,
    WaterPump = 13,
    Sheriff = 14,
    Watertower = 15,
    Bizon = 16,
    RailroadSand = 17,
     Bridge2= 18,
    Station = 19,
     Logging = 20,
     PostOffice=21,
     RiverWallBlock = 22,
     JobBlockMove = 23,
     Cargo = 24,
     Trolley = 25,
     StoneMarket = 26,
    Sand = 27,
     RailroadFireGo =28,
     Bankir =29

}
public enum InfoType{
    None = 0,
    PriceJob = 1,
    NoGoods = 2,
    NoWorkers = 3,
    NoPath = 4,
    NoTrain = 5,
    Simaphore = 6,
    Office = 7,
    Factory = 8,
    Watertower = 9,
    Logging = 10,
    PastOffice = 11,
    SimaphoreTrainStoping = 12,
    FactoryMaxLevel = 13,
    StoneMarket = 14
}
public enum JobStatus{
	None = 0,
	Waiting = 1,
	WaitingOrderMultiClick = 2,
	Worker = 3,
	WorkerMove = 4,
	JobEnd = 5
}
public enum ScoresType{
	None = 0,
	Level = 1,
	FreeGoods = 2,
	FastGame = 3,
	FreeTime = 4,
	NewCalcLevel = 5,
	NewCalcGlobal = 6,
	NewCalcLevelNoTime = 7,
	NewCalcGlobalNoTime = 8,
	Global = 9
}
public enum MGUINumberColor{
	Default = 0,
	Red = 1,
	Gray = 2
}
public enum SoundBase{
	Cash = 0
}
public enum UIPanels{
	None = 0,
	Menu = 1,
	Options = 2,
	ExitToMenu = 3,
	QuestionExit = 4,
	RestartLevel = 5,
	TimeOver = 6,
	Congratulations = 7,
	Profile = 8,
	ProfileRemove = 9,
	Scores = 10,
	SelectGameMode = 11,
	SelectLanguage = 12
}
public enum WorkerMessages{
	None = 0,
	NoGoods = 1,
	NoWorker = 2,
	NoPath = 3
}
public enum UICharactersPosition{
	None = 0,
	Right = 1,
	Left = 2,
	Off = 3
}
public delegate void EventHandler();
/// <summary>
/// The shape of the button handlers AddMove subscribes to eventPushOnButton.
/// </summary>
public delegate void EventHandlerMGUIButton(MGUIButton mgb);
public delegate void EventHandlerMGUIButtonFloat(MGUIButton mgb, float f);
public delegate void EventHandlerFloat(float f);
public delegate void EventHandlerJob(Job j);
