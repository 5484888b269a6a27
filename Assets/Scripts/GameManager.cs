/*
 * Singleton that lets other scripts reach the player, table and table number.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : ManagerBase<GameManager>
{
    public Table Table;
    public Player Player;

    public int TableID;
}
