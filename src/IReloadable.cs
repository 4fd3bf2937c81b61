/*
 * Declares one restart callback, GameRestart, for implementing types to provide.
 */
using UnityEngine;

public interface IReloadable {

	void GameRestart();
}
