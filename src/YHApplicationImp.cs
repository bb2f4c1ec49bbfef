/*
 * Declares an empty class that takes all its behaviour from YHApplicationAndroidImp.
 */
using UnityEngine;

public class YHApplicationImp : YHApplicationAndroidImp
{

}
