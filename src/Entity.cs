/*
 * Base component for scene entities: Init stores the integer id, and Execute and Exit are empty
 * virtual hooks that subclasses override.
 */
using UnityEngine;

public class Entity : MonoBehaviour {
    public int Id;

    public Vector3 Pos { get; set; }

    //得到新的实体对象，设置相关的属性
    public virtual void Init(int id)
    {
        Id = id;
    }

    public virtual void Init(int id, Transform parent)
    {
    }

    //更新函数
    public virtual void Execute(float deltaTime)
    {
    }

    //当实体将被回收之前的处理
    public virtual void Exit()
    {
    }
}
