/*
 * Keeps the move sequences produced by hydrants, one per MoveKey, and lets callers look them up by
 * key, by a contained element or by color. Keys are compared with MoveKeyComparer, so two key
 * objects that the comparer judges equal share one entry. Init must run before any other member,
 * since it creates the dictionary. ClearStorage empties that dictionary without replacing it.
 */
using Com.Cyvotix.FlipTheBoard.Model;

using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.Managers;
using UnityEngine;

using System.Linq;

using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Utilities;

namespace Com.Cyvotix.FlipTheBoard.Moves
{
	public class MoveStorage : MonoSingleton<MoveStorage>
	{
		IDictionary<MoveKey, MoveSequence> _savedMoves;
		
		public MoveStorage(){
		}
		
		public override void Init(){
			_savedMoves = new Dictionary<MoveKey, MoveSequence>(new MoveKeyComparer());
			Debug.Log("MoveStorage inited");
		}
		
		public void ClearStorage(){
			_savedMoves.Clear();
		}
		
		/// <summary>
		/// Only hydrants are stored; saving a hydrant whose key equals an existing one replaces the
		/// earlier sequence rather than adding a second.
		/// </summary>
		public void SaveMove(BoardElementApplied hydrant){
			if(!hydrant.IsHydrant())
				throw new System.ArgumentException("Element must be hydrant");
			
			MoveKey moveKey = GeneralUtils.CreateMoveKeyFromHydrant(hydrant);
			_savedMoves[moveKey] = hydrant.MoveElementBelogsTo;
		}
		
		bool IsMoveAlreadySaved(MoveKey moveKey){
			return _savedMoves.Keys.Contains(moveKey);
		}
		
		public MoveSequence GetMoveByKey(MoveKey moveKey) {
			// Throws KeyNotFoundException when no sequence is saved under an equal key.
			return _savedMoves[moveKey];
		}
		
		/// <summary>
		/// Scans the saved moves of the element's color. The first move containing the element is
		/// always taken; a later match replaces it only if the held move's last applied element is
		/// this element. The result is true whenever any move contains the element, even when the
		/// held move was kept.
		/// </summary>
		public bool RetrieveMoveWithElement(BoardElementApplied elementApplied, out MoveSequence moveWithElement){
			bool foundMove = false;
			moveWithElement = null;
			
			IEnumerable<MoveKey> sameColorMoves = GetMoveKeysOfSameColor(elementApplied.color);
			foreach(var sameColorMove in sameColorMoves ){
				Debug.Log("RetrieveMoveWithElement() - saved move id: "+sameColorMove.ElementId);
				if(_savedMoves[sameColorMove].IsElementPartOfMove(elementApplied)){
					foundMove = true;
					
					//dont return moves that contain elements, which shouldn't be direct cause
					if(moveWithElement != null && moveWithElement.GetLastAppliedElement() != elementApplied){
						Debug.Log("RetrieveMoveWithElement() - Do not return this move");
					}
					else{
						moveWithElement = _savedMoves[sameColorMove];
					}
				}
			}
			Debug.Log ("RetrieveMove() - isElementSaved: " + foundMove);
			return foundMove;
		}
		
		/// <summary>
		/// Looks for a different move of the same color with more than one element; when several
		/// qualify, the last one enumerated is returned.
		/// </summary>
		public bool GetAnotherMove(MoveKey moveKey, out MoveSequence anotherMove){
			bool foundMove = false;
			anotherMove = null;
			
			IEnumerable<MoveKey> sameColorMoves = GetMoveKeysOfSameColor(moveKey.BubbleColor);
			foreach(var sameColorMoveKey in sameColorMoves ) {
				if(!sameColorMoveKey.Equals(moveKey) && _savedMoves[sameColorMoveKey].Size() > 1){
					foundMove = true;
					anotherMove = _savedMoves[sameColorMoveKey];
				}
			}
			return foundMove;
		}
		
		IEnumerable<MoveKey> GetMoveKeysOfSameColor(BubbleColors color){
			return _savedMoves.Keys.Where(sameColorMove => sameColorMove.BubbleColor == color);
		}
	}
}
