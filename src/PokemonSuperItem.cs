/*
 * A MonoBehaviour whose Start and Update methods are empty.
 */
using UnityEngine;

/// <summary>
/// 牌库中卡牌一行展示的组合组件
/// </summary>
public class PokemonSuperItem : MonoBehaviour
{
   private void Start()
   {
      
   }

   private void Update()
   {
      
   }
}
