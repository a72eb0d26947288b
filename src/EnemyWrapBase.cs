using UnityEngine;

public class EnemyWrapBase : MonoBehaviour 
{
    public Enemy TheEnemy; // Enemy 类型

    public int EXPercent = 10;

    public EnemyWrapBase EXOne; // Enemy 分解时, 分解出的小怪同样拥有wrap base component

    protected void Awake()
    {
        // An enemy set in the Inspector is kept. Otherwise the first Enemy found on this object or
        // its active children is taken.
        if ( TheEnemy == null )
        {
            TheEnemy = transform.GetComponentInChildren<Enemy>();
        }
    }

}
