using UnityEngine;
using UnityEngine.UI;

public class ScoreBoard : MonoBehaviour
{
       /* This function takes last element as pivot, places
   the pivot element at its correct position in sorted
   array, and places all greater (greater than pivot)
   to left of pivot and all other elements to right
   of pivot */
  static int partition(int[] arr, int low, int high)
  {
      // pivot (Element to be placed at right position)
      int pivot = arr[high];
      int i = (low - 1); // Index of greater element

      for (int j = low; j < high; j++)
      {
          // If current element is greater than pivot
          if (arr[j] > pivot)
          {
              i++;

              // swap arr[i] and arr[j]
              int temp = arr[i];
              arr[i] = arr[j];
              arr[j] = temp;
          }
      }

      // swap arr[i+1] and arr[high] (or pivot)
      int temp1 = arr[i + 1];
      arr[i + 1] = arr[high];
      arr[high] = temp1;

      return i + 1;
  }

  /* The main function that implements QuickSort()
    arr[] --> Array to be sorted,
    low --> Starting index,
    high --> Ending index */
  public static void quickSort(int[] arr, int low, int high)
  {
      // Ranges of zero or one element end the recursion. The whole array ends up in descending
      // order.
      if (low < high)
      {
          /* pi is partitioning index, arr[pi] is now
             at right place */
          int pi = partition(arr, low, high);

          // Recursively sort elements before
          // partition and after partition
          quickSort(arr, low, pi - 1);
          quickSort(arr, pi + 1, high);
      }
  }
  
  /// <summary>
  /// Returns the first index holding this player's score, or l if none matches. Tied players
  /// therefore share the better rank.
  /// </summary>
  public static int findMe(int[] scoresSorted, int l)
  {
      int i = 0;
      for (i = 0; i < l; i++)
          if (scoresSorted[i] == score.scorecount)
              break;

      return i;
  }

}
