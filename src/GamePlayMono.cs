/*
 * Declares GamePlayMono as an empty subclass of OneMono that adds no members of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlayMono : OneMono {}
