namespace GallaVex.BattleTrain
{
    // The rail a train is attached to.
    public enum trainMode { SPLINE_A, SPLINE_B }
}
