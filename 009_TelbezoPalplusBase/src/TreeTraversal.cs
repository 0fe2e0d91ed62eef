/*
 * Recursive pre-order and post-order walks over an ITree that stop at the first node whose
 * callback returns true and report whether that happened.
 */
using System;

namespace Telbezo.Palplus.Base {
	public static class TreeTraversal<T> where T : ITree<T> {
		public static bool PreOrder(ITree<T> node, Func<T, bool> func) {
			// A true result here means the node's children are never visited.
			if (func(node.Node)) {
				return true;
			}

			foreach (var c in node.Children) {
				if (PreOrder(c, func)) {
					return true;
				}
			}

			return false;
		}

		public static bool PostOrder(ITree<T> node, Func<T, bool> func) {
			// Children finish before their parent, so a true from any descendant means the
			// parent's callback never runs.
			foreach (var c in node.Children) {
				if (PostOrder(c, func)) {
					return true;
				}
			}

			return func(node.Node);
		}
	}
}
