namespace ValdaLor.EasyLock
{
    /// <summary>Why the activation form opens: a first activation or the extension of an expired one.</summary>
    public enum ActivationType { Activation, Extension }
}
