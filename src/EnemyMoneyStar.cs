/*
 * Adds nothing to EnemyGoBack; all of its behaviour comes from that base class.
 */
using UnityEngine;
using DG.Tweening;
using Framework;

public class EnemyMoneyStar : EnemyGoBack {

}
