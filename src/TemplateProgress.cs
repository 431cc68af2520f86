/*
 * Declares a callback type that receives an integer percentage and returns a Boolean result to its
 * caller.
 */
using System;

namespace Library{
    public delegate Boolean TemplateProgress(int Percent);
}
