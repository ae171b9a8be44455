/*
 * Applies a list of settlement results to battle NPCs. initArrayBuffAction stores the list and
 * starts a coroutine that finds each NPC by player id and position, applies its HP and rage deltas
 * in one frame, then waits one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrayBuffAction : MonoBehaviour
{
    private List<SettleInfo> m_ArrayBuffSettles = null;

    public void initArrayBuffAction(List<SettleInfo> actionInfo)
    {
        this.m_ArrayBuffSettles = actionInfo;

        StartCoroutine(processArrayBuff());
    }
    
    private IEnumerator processArrayBuff()
    {
        foreach (SettleInfo info in this.m_ArrayBuffSettles)
        {
            BattleNPC npc = BattleProcess.getInstance().getBattleNpc(info.playerInfoId, info.npcPos);
            npc.affectHpAndRage(info.deltaAffectList);
        }
        yield return new WaitForSeconds(1);
    }
}
