/// <summary>
/// 状态机接口: a state that is entered, run each frame and left.
/// </summary>
public interface IFSM
{
    void Enter();

    void Execute(float deltaTime);

    void Exit();
}
