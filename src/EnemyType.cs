/// <summary>
/// Enemy kinds with fixed integer values from zero to four.
/// </summary>
public enum EnemyType {
    ZomnicBlue = 0,
    ZomnicYellow = 1,
    Drone = 2,
    TrainingBot = 3,
    Boss = 4,
}
