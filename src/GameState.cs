/*
 * Lists round phases by the same names as TimedGameState, from camera intro to win or loss.
 */
using UnityEngine;

public enum GameState {
	cameraIntro,
	chi1, 
	chi2,
	chi3,
	playStrike,
	calculateDamage,
	reOrganize,
	pieceKick,
	wait,
	win,
	loose
};
