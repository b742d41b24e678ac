/*
 * Visual-tree searches by type and element name, where a null or empty name matches any element of
 * the type. Two methods walk up through VisualTreeHelper.GetParent and stop at the first match;
 * the others recurse down through the children depth-first, either returning the first match or
 * gathering all of them. Each returns null when nothing matches, except the gathering one, which
 * returns an empty list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Monster
{
    internal static class VisualHelperTreeExtension
    {

        /// <summary>
        /// Starts at the parent, so obj itself is never returned even if it matches.
        /// </summary>
        internal static T GetParentByName<T>(this DependencyObject obj, string elementName) where T : FrameworkElement
        {
            var current = VisualTreeHelper.GetParent(obj);
            while (current != null)
            {
                if (current is T)
                {
                    if (((T)current).Name == elementName || string.IsNullOrEmpty(elementName))
                        return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return null;
        }


        internal static T GetParentOrMySelftByName<T>(this DependencyObject obj, string elementName) where T : FrameworkElement
        {
            // obj is returned when it is a T whatever its Name; the name test applies only to
            // ancestors.
            if (obj is T)
                return (T)obj;

            var current = VisualTreeHelper.GetParent(obj);
            while (current != null)
            {
                if (current is T)
                {
                    if (((T)current).Name == elementName || string.IsNullOrEmpty(elementName))
                        return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return null;
        }


        /// <summary>
        /// Pre-order search in child index order: a child is tested before its own descendants, so
        /// the match nearest the top of the first matching branch wins.
        /// </summary>
        internal static T GetChildByName<T>(this DependencyObject obj, string elementName = null) where T : FrameworkElement
        {
            if (obj == null) return null;
            DependencyObject childObj = null;
            T t = null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                childObj = VisualTreeHelper.GetChild(obj, i);
                if (childObj is T)
                {
                    if (((T)childObj).Name == elementName || string.IsNullOrEmpty(elementName))
                        return childObj as T;
                }
                t = GetChildByName<T>(childObj, elementName);
                if (t != null)
                    return t;
            }
            return null;
        }


        /// <summary>
        /// Same search as the generic version but matching any FrameworkElement; other visuals are
        /// only passed through.
        /// </summary>
        internal static object GetChildByName(this DependencyObject obj, string elementName)
        {
            if (obj == null) return null;
            DependencyObject childObj = null;
            object t = null;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                childObj = VisualTreeHelper.GetChild(obj, i);
                if (childObj is FrameworkElement)
                {
                    if (((FrameworkElement)childObj).Name == elementName || string.IsNullOrEmpty(elementName))
                        return childObj;
                }
                t = GetChildByName(childObj, elementName);
                if (t != null)
                    return t;
            }
            return null;
        }


        /// <summary>
        /// Collects every match; once an element matches, its subtree is not searched, so a
        /// matching element nested inside another matching one is left out.
        /// </summary>
        internal static List<T> GetChildsByName<T>(this DependencyObject obj, string elementName) where T : FrameworkElement
        {
            DependencyObject childObj = null;
            List<T> lstResult = new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                childObj = VisualTreeHelper.GetChild(obj, i);
                if (childObj is T)
                {
                    if (((T)childObj).Name == elementName || string.IsNullOrEmpty(elementName))
                    {
                        lstResult.Add((T)childObj);
                        continue;
                    }
                }
                // The recursive call always returns a list, possibly empty.
                var ts = GetChildsByName<T>(childObj, elementName);
                if (ts != null)
                    lstResult.AddRange(ts);
            }
            return lstResult;
        }
    }
}
