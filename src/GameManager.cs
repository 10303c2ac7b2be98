using UnityEngine;

/// <summary>
/// Shared state that the scripts read and write across scenes. A plain singleton, made on first
/// use.
/// </summary>
public class GameManager
{
    private static GameManager instance;

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    public Vector3 is_old_position;
    public bool bLoader, b_load_scen, b_load_scen1, bWater, b_soapLayer;
    public int c_lips, i_waterLayer, buble, wtr, c_hair;
}
