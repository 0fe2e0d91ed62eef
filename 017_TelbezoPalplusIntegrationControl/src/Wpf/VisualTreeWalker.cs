using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
   /// <summary>
   /// This helper class contains different utilities intended to walk in the visual tree.
   /// </summary>
   public static class VisualTreeWalker
   {
      /// <summary>
      /// This method splits the visual tree to find the first visual, which suits 
      /// the generic type
      /// </summary>
      /// <typeparam name="T">Required type definition</typeparam>
      /// <param name="obj">Reference location - visualtree walk start</param>
      /// <returns>The first visual child, which suits the generic type</returns>
      public static T FindFirstVisualChild<T>(DependencyObject obj) where T : DependencyObject
      {
         // The search is depth first: the whole subtree of one child is searched before the next
         // sibling, so the first match in that order wins.
         for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
         {
            var child = VisualTreeHelper.GetChild(obj, i);
            // An element matching T is returned without searching below it, so nested matches
            // inside it are never reached.
            if (child != null && child is T)
               return (T)child;
            else
            {
               T childOfChild = FindFirstVisualChild<T>(child);
               if (childOfChild != null)
                  return childOfChild;
            }
         }
         // Null means no descendant of type T; obj itself is never tested here.
         return null;
      }

      /// <summary>
      /// This method searches for a defined type in visual tree starting from a reference location.
      /// If the reference location is already of the desired type, then the visual tree will not be 
      /// iterated.
      /// </summary>
      /// <typeparam name="T">Required type definition</typeparam>
      /// <param name="obj">Reference location.</param>
      /// <returns>Specified visual element.</returns>
      public static T FindFirstVisual<T>(DependencyObject obj) where T : DependencyObject
      {
         // Unlike FindFirstVisualChild, the start element itself counts as a match.
         if (obj is T)
         {
            return obj as T;
         }

         return FindFirstVisualChild<T>(obj);
      }

      /// <summary>
      /// This method finds a visual tree descendant with a specified name.
      /// </summary>
      /// <param name="name">The specified name of the visual tree descendant.</param>
      /// <param name="reference">The reference location in the visual tree.</param>
      /// <returns>Returns a visual tree descendant instance.</returns>
      public static FrameworkElement FindName(string name, DependencyObject reference)
      {
         // Any FrameworkElement with the name matches, whatever its concrete type.
         return FindName<FrameworkElement>(name, reference);
      }

      /// <summary>
      /// This method finds a visual tree descendant with a specified name and generic type.
      /// </summary>
      /// <typeparam name="T">The generic type of the visual tree descendant.</typeparam>
      /// <param name="name">The specified name of the visual tree descendant.</param>
      /// <param name="reference">The reference location in the visual tree.</param>
      /// <returns>Returns a visual tree descendant instance.</returns>
      public static T FindName<T>(string name, DependencyObject reference)
         where T : FrameworkElement
      {
         // An empty name is rejected as well, with ArgumentNullException, since a lookup by empty
         // name would match unnamed elements.
         if (string.IsNullOrEmpty(name))
         {
            throw new ArgumentNullException("name");
         }

         if (reference == null)
         {
            throw new ArgumentNullException("reference");
         }

         return FindNameInternal<T>(name, reference);
      }
      
      /// <summary>
      /// This method finds a visual tree descendant with the specified name and generic type.
      /// </summary>
      /// <typeparam name="T">The generic type of the visual tree descendant.</typeparam>
      /// <param name="name">The specified name of the visual tree descendant.</param>
      /// <param name="reference">The reference location in the visual tree.</param>
      /// <returns>Returns a visual tree descendant instance.</returns>
      private static T FindNameInternal<T>(string name, DependencyObject reference) 
         where T : FrameworkElement
      {
         // Children are read lazily, so the child count is taken once per level when the
         // enumeration begins.
         foreach (DependencyObject child in VisualTreeWalker.GetChildren(reference))
         {
            T element = child as T;
            // An element of the right type but with another name is not returned, yet its subtree
            // is still searched below.
            if (element != null && element.Name == name)
            {
               return element;
            }
            else
            {
               // Recursion depth equals the depth of the visual tree, and the first match in depth
               // first order is returned.
               T descendent = VisualTreeWalker.FindNameInternal<T>(name, child);
               if (descendent != null)
               {
                  return descendent;
               }
            }
         }

         // Null means no matching descendant; the reference element itself is never compared.
         return null;
      }

      /// <summary>
      /// This method iterates the visual tree and returns all potential visual tree children.
      /// </summary>
      /// <param name="reference">The reference location in the visual tree.</param>
      /// <returns>Returns an enumeration of all visual trees children.</returns>
      private static IEnumerable<DependencyObject> GetChildren(DependencyObject reference)
      {
         // The count is taken once; if the tree changes during enumeration, GetChild may be asked
         // for an index that no longer exists.
         int childrenCount = VisualTreeHelper.GetChildrenCount(reference);
         for (int i = 0; i < childrenCount; i++)
         {
            yield return VisualTreeHelper.GetChild(reference, i);
         }
      }
   }
}
