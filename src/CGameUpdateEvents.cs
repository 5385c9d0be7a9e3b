/*
 * Defines a custom EventSystem event. CGameUpdateEventData carries an update kind, two ints and a
 * string. GameUpdateEvents exposes a callback that ExecuteEvents can use to deliver that data to
 * an IGameUpDateEvent handler's GameUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

//独自イベント
public class CGameUpdateEventData : BaseEventData
{
    public CGameUpdateEventData( GameUpdateType fg, int param00 = 0, int param01 = 0, string param_str00 = "", EventSystem eventSystem = null ) 
    : base( eventSystem )
    {
        m_fg = fg ;
        m_param00 = param00 ;
        m_param01 = param01 ;
        m_param_str00 = param_str00 ;
    }

    public string m_CustomData ;
    public GameUpdateType m_fg ;
    public int m_param00 ;
    public int m_param01 ;
    public string m_param_str00 ;
}
public static class GameUpdateEvents
{
    private static void Execute( IGameUpDateEvent handler, BaseEventData eventData ) 
    {
        // ValidateEventData casts the base data to CGameUpdateEventData and throws if it is
        // another type.
        handler.GameUpdate( ExecuteEvents.ValidateEventData<CGameUpdateEventData>( eventData ) );
    }
    public static ExecuteEvents.EventFunction<IGameUpDateEvent> customEventHandler
    {
        get { return Execute; }
    }
}
