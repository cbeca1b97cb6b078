/*
 * Posts one imported record through a delegate and turns every outcome into a PostResult instead
 * of throwing. The steps run in order: the already-processed check, then validation, then the post
 * itself, and each can end the chain early.
 */
using AccountsBridge.Common.Helpers;
using AccountsPackage.Common.Exceptions.Transaction;
using AccountsPackage.Common.Model.Accounts.Abstract;
using CytaNor.AccountsBridge.BusinessLogic.Tracking;
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.PipeLine.SingleRecordProcessors.BaseClasses
{
    public abstract class ImportRecordProcessor<T> where T : IAccountsRecord, IImportableRecord
    {
        private readonly ILastProcessedChecker _lastProcessedChecker;
        private readonly Action<T> _postToAccountPackageDelegate;
        private readonly IValidationHelper _validationHelper;

        protected ImportRecordProcessor(ILastProcessedChecker lastProcessedChecker, Action<T> postToAccountPackageDelegate, IValidationHelper validationHelper)
        {
            _lastProcessedChecker = lastProcessedChecker;
            _postToAccountPackageDelegate = postToAccountPackageDelegate;
            _validationHelper = validationHelper;
        }

        /// <summary>
        /// A record seen before returns PostedInPreviousRun without being validated; a record with
        /// a validation message returns Invalid carrying it; anything thrown, by the checker, the
        /// validator or the post, returns Failed.
        /// </summary>
        public PostResult ProcessTransaction(T transaction)
        {
            try
            {
                // Checked before validation, so a record posted earlier is reported as such even
                // if it would now fail validation.
                if (_lastProcessedChecker.CheckProcessedAlready(transaction))
                {
                    return new PostResult(PostResultStatus.PostedInPreviousRun);
                }

                var validationMessage = _validationHelper.Validate(transaction);
                if (!string.IsNullOrEmpty(validationMessage))
                {
                    return new PostResult(PostResultStatus.Invalid, validationMessage);
                }

                return PostToAccountsPackage(transaction);
            }
            catch (Exception e)
            {
                return new PostResult(PostResultStatus.Failed, e);
            }
        }

        private PostResult PostToAccountsPackage(T transaction)
        {
            try
            {
                _postToAccountPackageDelegate(transaction);
                return new PostResult(PostResultStatus.Succeeded);
            }
            catch (InvalidTransactionException invEx)
            {
                return new PostResult(PostResultStatus.Invalid, invEx);
            }
        }
    }
}
