/// <summary>
/// Attack contract with a single Hit method.
/// </summary>
public interface IAttack {
    void Hit();
}
