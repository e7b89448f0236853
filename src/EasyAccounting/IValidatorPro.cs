namespace EasyAccounting
{
    /// <summary>
    /// Marks a validator. ValidatorExtender is one, and it never extends a control that is one.
    /// </summary>
    public interface IValidatorPro
    {
    }
}
