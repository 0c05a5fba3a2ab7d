using UnityEngine;

/// <summary>
/// Menu panels that MenuContiroller hands over to.
/// </summary>
public class MenuManger : MonoBehaviour
{
    public Animator Low_Bal_Anim;

    /// <summary>
    /// Shows the low-balance panel, for a world whose price is more than the saved Food.
    /// </summary>
    public void I_Need_More_Food()
    {
        Low_Bal_Anim.Play("Low_Bal_Come_go");
    }
}
